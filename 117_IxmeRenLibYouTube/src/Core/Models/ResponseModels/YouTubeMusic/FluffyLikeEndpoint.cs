#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Like call of a service endpoint; no member of it is read.
/// </summary>
public class FluffyLikeEndpoint
{
}
