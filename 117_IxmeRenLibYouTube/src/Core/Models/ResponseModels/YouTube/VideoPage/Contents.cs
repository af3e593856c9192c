/*
 * Maps the watch page contents to the two-column next results.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube.VideoPage
{
    public class Contents
    {
        [Newtonsoft.Json.JsonProperty("twoColumnWatchNextResults")]
        public TwoColumnWatchNextResults TwoColumnWatchNextResults { get; set; }
    }
}
