/*
 * Carries the playlist ID and the "params" value of a watch playlist endpoint, both kept as raw
 * strings.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.ResponseModels
{
    public class WatchPlaylistEndpoint
    {
        [JsonProperty("playlistId")]
        public string PlaylistId { get; set; }

        [JsonProperty("params")]
        public string Params { get; set; }
    }
}
