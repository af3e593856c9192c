#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Library status change sent back by a like; no member of it is read.
/// </summary>
public class MusicLibraryStatusUpdateCommand
{
}
