#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Guide entry; no member of it is read.
/// </summary>
public class GuideEntryRenderer
{
}
