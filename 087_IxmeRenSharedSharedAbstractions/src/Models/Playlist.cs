/*
 * Playlist model with tracks that is public by default and adds a follower count and an owning
 * artist name and id. All four carry TransferHistoryItem.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Interfaces;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class Playlist : MusicItemWithTracksBase, IPlaylist
    {
        [TransferHistoryItem] public bool IsPublic { get; set; } = true;
        [TransferHistoryItem] public int FollowersCount { get; set; }
        [TransferHistoryItem] public string Artist { get; set; } = string.Empty;
        [TransferHistoryItem] public string ArtistId { get; set; } = string.Empty;
    }
}
