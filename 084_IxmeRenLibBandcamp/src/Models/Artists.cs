/*
 * Artist is the public result type, while the response classes map the followed-band names from
 * JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Bandcamp.Models
{
    public class Artist
    {
        public string Title { get; set; }
        public string Id { get; set; }
        public string Url { get; set; }
    }

    public class ArtistResponse
    {
        [JsonProperty("name")]
        public string Title { get; set; }
    }

    public class ArtistsResponse
    {
        [JsonProperty("followeers")] public List<ArtistResponse> Artists { get; set; }
    }
}
