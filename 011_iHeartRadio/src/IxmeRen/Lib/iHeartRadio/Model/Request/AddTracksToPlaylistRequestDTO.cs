/*
 * Request body of numeric track ids, which Newtonsoft serializes under the key "tracks".
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.iHeartRadio.Model.Request
{
    internal class AddTracksToPlaylistRequestDTO
    {
        [JsonProperty("tracks")]
        public int[] Tracks { get; set; }
    }
}
