#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Navigation target of a menu item; no member of it is read.
/// </summary>
public class FluffyNavigationEndpoint
{
}
