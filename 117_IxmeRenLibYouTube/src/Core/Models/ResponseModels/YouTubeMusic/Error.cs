#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Error attached to an item; no member of it is read.
/// </summary>
public class Error
{
}
