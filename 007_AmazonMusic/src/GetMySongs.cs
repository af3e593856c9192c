/*
 * Wraps a searchLibraryResponse block from a reply in a SearchLibraryResponse.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetMySongs : AmazonUser
    {
        [JsonProperty("searchLibraryResponse")]
        public SearchLibraryResponse SearchLibraryResponse { get; set; }
    }
}
