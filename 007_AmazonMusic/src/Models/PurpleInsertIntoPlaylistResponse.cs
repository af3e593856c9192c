/*
 * Wraps an insert response, pairing a ResponseMetadata, bound to the capitalised key, with an
 * InsertIntoPlaylistResult.
 */
using Newtonsoft.Json;

namespace AmazonMusic.Models
{
    public class PurpleInsertIntoPlaylistResponse
    {
        [JsonProperty("ResponseMetadata")]
        public ResponseMetadata ResponseMetadata { get; set; }

        [JsonProperty("insertIntoPlaylistResult")]
        public InsertIntoPlaylistResult InsertIntoPlaylistResult { get; set; }
    }
}
