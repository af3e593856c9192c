/*
 * Holds a batch of collection items together with the reply's last_token.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Bandcamp.Models
{
    internal class AlbumsResponse
    {
        [JsonProperty("last_token")]
        public string LastToken { get; set; }

        [JsonProperty("items")]
        public List<AlbumResponse> Items { get; set; }
    }
}
