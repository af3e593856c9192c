/*
 * Maps a rich item: its content, which leads to a lockup view model, and its tracking parameters
 * string.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class RichItemRenderer
    {
        [Newtonsoft.Json.JsonProperty("content")]
        public RichItemRendererContent? Content { get; set; }

        [Newtonsoft.Json.JsonProperty("trackingParams")]
        public string? TrackingParams { get; set; }
    }
}
