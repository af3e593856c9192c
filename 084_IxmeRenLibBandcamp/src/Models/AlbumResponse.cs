/*
 * Maps one collection item from JSON, giving its id, token, title, page URL and band name.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Bandcamp.Models
{
    internal class AlbumResponse
    {
        [JsonProperty("item_id")]
        public string Id { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("item_title")]
        public string Title { get; set; }

        [JsonProperty("item_url")]
        public string Url { get; set; }

        [JsonProperty("band_name")]
        public string Artist { get; set; }
    }
}
