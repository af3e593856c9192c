/*
 * Response listing created playlists under item, where each playlist id is read from gt as a
 * string.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Joox.Models.ResponseModels
{
    public class CreatedPlaylistResponseModel
    {
        [JsonProperty("item")]
        public List<CreatedPlaylistInfo>? Items { get; set; }
    }

    public class CreatedPlaylistInfo
    {
        [JsonProperty("gt")]
        public string? Id { get; set; }
    }
}
