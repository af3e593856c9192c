/*
 * Maps the two-column layout to its outer results.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class TwoColumnWatchNextResults
    {
        [Newtonsoft.Json.JsonProperty("results")]
        public Results1 Results { get; set; }
    }
}
