/*
 * Music item carrying a track sequence, which starts as an empty List so Tracks is not null on a
 * new instance.
 */
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;
using System.Collections.Generic;

namespace IxmeRen.Shared.SharedAbstractions.Models
{
    public class MusicItemWithTracksBase : MusicItemBase, IMusicItemWithTracks
    {
        [TransferHistoryItem] public IEnumerable<ITrack> Tracks { get; set; } = new List<ITrack>();
    }
}
