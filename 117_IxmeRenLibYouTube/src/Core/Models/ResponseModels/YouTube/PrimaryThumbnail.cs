/*
 * Links a primary thumbnail to the thumbnail view model that holds the image.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class PrimaryThumbnail
    {
        [Newtonsoft.Json.JsonProperty("thumbnailViewModel")]
        public ThumbnailViewModel? ThumbnailViewModel { get; set; }
    }
}
