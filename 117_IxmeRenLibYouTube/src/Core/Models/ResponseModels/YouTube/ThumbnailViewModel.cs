/*
 * Links a thumbnail view model to the image and its sources.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ThumbnailViewModel
    {
        [Newtonsoft.Json.JsonProperty("image")]
        public Image? Image { get; set; }
    }
}
