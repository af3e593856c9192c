/*
 * Pairs a track, held by id and by reference, with the index inherited from IIndexedConnection.
 */
using IxmeRen.Caching.Discriminators;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.Interfaces;

public interface ITrackConnection<T> : IIndexedConnection where T : TrackBase
{
    int TrackId { get; set; }
    T Track { get; set; }
}
