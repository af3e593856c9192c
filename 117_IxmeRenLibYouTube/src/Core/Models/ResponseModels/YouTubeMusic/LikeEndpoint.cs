#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Like call; no member of it is read.
/// </summary>
public class LikeEndpoint
{
}
