/*
 * Default album whose tracks are reached through TrackConnection rows, each pairing a track with
 * its Index within this album.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.MediaItems.Default;

[Table("Albums")]
public class Album : AlbumBase, IMediaItemWithTracks<Track, TrackConnection>
{
    public virtual ICollection<TrackConnection> TrackConnections { get; set; } = new List<TrackConnection>();
}
