/*
 * Maps a lockup's "contentImage" to its collection thumbnail view model, which leads to the
 * thumbnail sources.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ContentImage
    {
        [Newtonsoft.Json.JsonProperty("collectionThumbnailViewModel")]
        public CollectionThumbnailViewModel? CollectionThumbnailViewModel { get; set; }
    }
}
