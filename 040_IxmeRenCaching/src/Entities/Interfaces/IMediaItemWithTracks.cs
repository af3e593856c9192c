/*
 * Marks media items that hold a collection of track connections.
 */
using System.Collections.Generic;
using IxmeRen.Caching.Discriminators;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.Interfaces;

/// <summary>
/// TConnection must be an ITrackConnection over TTrack, so each connection's track matches the
/// item's track type.
/// </summary>
public interface IMediaItemWithTracks<TTrack, TConnection>
    where TTrack : TrackBase
    where TConnection : ITrackConnection<TTrack>
{
    ICollection<TConnection> TrackConnections { get; set; }
}
