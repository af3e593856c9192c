#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Cover of a detail header.
/// </summary>
public class MusicDetailHeaderRendererThumbnail
{
    [Newtonsoft.Json.JsonProperty("croppedSquareThumbnailRenderer")]
    public CroppedSquareThumbnailRenderer CroppedSquareThumbnailRenderer { get; set; }
}
