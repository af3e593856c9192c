/*
 * Playlist contract: a music item with tracks and an artist, plus follower count and a settable
 * public flag, both marked TransferHistoryItem.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IPlaylist : IMusicItemWithTracks, IMusicItem, IIxmeRenItem, ISelectable, IItemWithLicenseRequirement,
        IMusicItemWithArtist
    {
        [TransferHistoryItem] int FollowersCount { get; }

        [TransferHistoryItem] bool IsPublic { get; set; }
    }
}
