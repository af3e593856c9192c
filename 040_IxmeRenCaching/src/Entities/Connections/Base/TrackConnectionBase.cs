/*
 * Indexed link whose non-nullable TrackId means every row needs a track; subclasses declare the
 * typed navigation.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Abstract;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.Connections.Base;

public abstract class TrackConnectionBase : IndexedConnection
{
    public int TrackId { get; set; }
}
