#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Collapsible guide entry; no member of it is read.
/// </summary>
public class GuideCollapsibleEntryRenderer
{
}
