#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Header of an own playlist's page; no member of it is read.
/// </summary>
public class MusicEditablePlaylistDetailHeaderRenderer
{
}
