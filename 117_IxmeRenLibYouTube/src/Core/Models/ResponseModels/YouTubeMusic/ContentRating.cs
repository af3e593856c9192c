#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Content rating of a track entity; no member of it is read.
/// </summary>
public class ContentRating
{
}
