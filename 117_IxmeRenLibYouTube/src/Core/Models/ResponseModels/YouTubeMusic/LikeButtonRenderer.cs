#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Like button; no member of it is read.
/// </summary>
public class LikeButtonRenderer
{
}
