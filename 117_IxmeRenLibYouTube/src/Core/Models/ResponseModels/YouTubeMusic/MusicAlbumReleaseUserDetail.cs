#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Album user detail entity; no member of it is read.
/// </summary>
public class MusicAlbumReleaseUserDetail
{
}
