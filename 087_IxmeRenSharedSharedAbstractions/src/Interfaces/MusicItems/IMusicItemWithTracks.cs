/*
 * Adds a sequence of ITrack to a music item; albums, artists and playlists extend it.
 */
using System.Collections.Generic;
using IxmeRen.Shared.SharedAbstractions.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems
{
    public interface IMusicItemWithTracks : IMusicItem, IIxmeRenItem, ISelectable, IItemWithLicenseRequirement
    {
        [TransferHistoryItem] IEnumerable<ITrack> Tracks { get; }
    }
}
