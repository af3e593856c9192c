/*
 * Request body for a library sync call. The constructor fixes the operation to sync and the format
 * to CSV_1_0.
 */
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class GetCirrusLibraryServiceExternalV3 : AmazonUser
    {
        public GetCirrusLibraryServiceExternalV3()
        {
            Operation = "sync";
            Format = "CSV_1_0";
        }
        [JsonProperty("format")]
        public string Format { get; set; }
        [JsonProperty("Operation")]
        public string Operation { get; set; }
    }
}
