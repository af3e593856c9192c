/*
 * Adds the artist name and id to a music item, both marked TransferHistoryItem.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IMusicItemWithArtist : IMusicItem, IIxmeRenItem, ISelectable, IItemWithLicenseRequirement
    {
        [TransferHistoryItem] string Artist { get; }

        [TransferHistoryItem] string ArtistId { get; }
    }
}
