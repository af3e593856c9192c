/*
 * Shared id, title and image fields that playlists, tracks and search items deserialize into.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Base
{
    public class HungamaItemBase
    {
        [JsonProperty("id")]
        public string? Id { get; set; }

        [JsonProperty("title")]
        public string? Title { get; set; }

        [JsonProperty("image")]
        public string? Image { get; set; }
    }
}
