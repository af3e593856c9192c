/*
 * Adds album name and id, both marked TransferHistoryItem, and a settable CleanAlbum to a music
 * item.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IMusicItemWithAlbum : IMusicItem, IIxmeRenItem, ISelectable, IItemWithLicenseRequirement
    {
        [TransferHistoryItem] string Album { get; }
        [TransferHistoryItem] string AlbumId { get; }
        string CleanAlbum { get; set; }
    }
}
