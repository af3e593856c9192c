#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Artist entity of a mutation payload; no member of it is read.
/// </summary>
public class MusicArtist
{
}
