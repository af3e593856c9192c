/*
 * Steps from the two-column results into the inner results object.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class Results1
    {
        [Newtonsoft.Json.JsonProperty("results")]
        public Results2 Results2 { get; set; }
    }
}
