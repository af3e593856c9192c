/*
 * Root shape of an export that holds several playlists under "playlists".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Json.Models
{
    public class MySpotifyPlaylistsModel
    {
        [JsonProperty("playlists", Required = Required.Always)]
        public List<SpotifyPlayListModel> Playlists { get; set; }
    }
}
