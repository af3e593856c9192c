/*
 * Common playlist shape that every parser in this library produces.
 */
using IxmeRen.Lib.Json.TrackModels;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Json.Models
{
    public class DefaultPlayListModel
    {
        public string Title { get; set; }

        /// <summary>
        /// Json.NET rejects an object whose Tracks list is missing or null.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public List<TrackModel> Tracks { get; set; }
    }
}
