#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Album detail entity; no member of it is read.
/// </summary>
public class MusicAlbumReleaseDetail
{
}
