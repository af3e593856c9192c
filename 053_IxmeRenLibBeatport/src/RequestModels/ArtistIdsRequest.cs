/*
 * Request body that Newtonsoft.Json serializes as an artist_ids array of integers.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.RequestModels {
    public class ArtistIdsRequest {
        [JsonProperty("artist_ids")]
        public int[] ArtistIds { get; set; }
    }
}
