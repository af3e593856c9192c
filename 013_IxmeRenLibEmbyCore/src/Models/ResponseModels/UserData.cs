/*
 * Per-user playback state and favourite flag attached to a track.
 */
namespace IxmeRen.Lib.Emby.Core.Models.ResponseModels;

public class UserData
{
    public long PlaybackPositionTicks { get; set; }
    public int PlayCount { get; set; }
    public bool IsFavorite { get; set; }
    public DateTime LastPlayedDate { get; set; }
    public bool Played { get; set; }
    public string Key { get; set; }
}
