/*
 * One playlist in the export, with its title under "name" and its entries under "items".
 */
using IxmeRen.Lib.Json.TrackModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Json.Models
{
    public class SpotifyPlayListModel
    {
        /// <summary>
        /// Both keys are required by Json.NET, so a node that lacks either one is not treated as a
        /// playlist.
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Title { get; set; }

        [JsonProperty("items", Required = Required.Always)]
        public List<SpotifyPlayListItem> Items { get; set; }
    }
}
