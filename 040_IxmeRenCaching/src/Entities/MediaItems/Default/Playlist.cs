/*
 * Default playlist whose tracks are TrackConnection rows, each pairing a track with an Index
 * position in this playlist.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.MediaItems.Default;

[Table("Playlists")]
public class Playlist : PlaylistBase, IMediaItemWithTracks<Track, TrackConnection>
{
    public virtual ICollection<TrackConnection> TrackConnections { get; set; } = new List<TrackConnection>();
}
