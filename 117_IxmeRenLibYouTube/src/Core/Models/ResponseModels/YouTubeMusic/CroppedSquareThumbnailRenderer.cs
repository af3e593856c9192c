#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Square cover image in several sizes.
/// </summary>
public class CroppedSquareThumbnailRenderer
{
    [Newtonsoft.Json.JsonProperty("thumbnail")]
    public ThumbnailDetails Thumbnail { get; set; }
}
