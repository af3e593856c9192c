#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Multi-row list item (podcast episodes); no member of it is read.
/// </summary>
public class MusicMultiRowListItemRenderer
{
}
