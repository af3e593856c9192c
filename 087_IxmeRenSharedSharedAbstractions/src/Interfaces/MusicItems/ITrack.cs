/*
 * Describes a track as a music item that has both artists and an album, adding its own metadata
 * such as duration, genre, ISRC, explicitness and a priority.
 */
using System.Collections.Generic;
using IxmeRen.Shared.SharedAbstractions.Attributes;
using IxmeRen.Shared.SharedAbstractions.Enums;

namespace IxmeRen.Shared.SharedAbstractions.Interfaces.MusicItems;

public interface ITrack: IMusicItemWithArtist, IMusicItemWithAlbum
{
    public string[] Artists { get; }
    /// <inheritdoc cref="IMusicItem.Name"/>
    public string FullName { get; }
    [TransferHistoryItem] public string Duration { get; }
    [TransferHistoryItem] public string Genre { get; }
    [TransferHistoryItem] public string Year { get; }
    [TransferHistoryItem] public string Composer { get; }
    public string ISRC { get; }
    public bool IsExplicit { get; }
    public int TrackPriority { get; }
    /// <summary>
    /// These are the only two settable members, so implementations must accept later writes.
    /// </summary>
    public TrackKeywords TrackVersion { get; set; }
    public HashSet<string> VersionKeywords { get; set; }
}
