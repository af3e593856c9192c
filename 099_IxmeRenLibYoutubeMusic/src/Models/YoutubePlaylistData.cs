using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems;

namespace IxmeRen.Lib.YoutubeMusic.Models;

/// <summary>
/// A playlist (or podcast) read in full: its details and its tracks in playlist order.
/// </summary>
public class YoutubePlaylistData : YoutubePlaylist
{
    public List<YoutubeTrack> Tracks { get; set; } = new();
}
