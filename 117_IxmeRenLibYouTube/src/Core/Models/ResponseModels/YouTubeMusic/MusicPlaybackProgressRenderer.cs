#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Playback progress; no member of it is read.
/// </summary>
public class MusicPlaybackProgressRenderer
{
}
