#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Navigation target of a top-level button; no member of it is read.
/// </summary>
public class ButtonRendererNavigationEndpoint
{
}
