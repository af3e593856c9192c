/*
 * Holds the continuation token string that ContinuationEndpoint.GetContinuationToken reads.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ContinuationCommand
    {
        [Newtonsoft.Json.JsonProperty("token")]
        public string? Token { get; set; }
    }
}
