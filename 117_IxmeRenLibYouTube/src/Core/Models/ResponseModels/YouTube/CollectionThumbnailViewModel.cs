/*
 * Maps a collection thumbnail view model to its primary thumbnail, the next step down toward the
 * image sources.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class CollectionThumbnailViewModel
    {
        [JsonProperty("primaryThumbnail")]
        public PrimaryThumbnail? PrimaryThumbnail { get; set; }
    }
}
