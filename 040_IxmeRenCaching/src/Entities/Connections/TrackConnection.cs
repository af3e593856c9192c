/*
 * Default-service counterpart of PlexTrackConnection: an indexed link from a Track to a Playlist,
 * Album or Artist, with each owner key nullable so a row may name any of them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections.Base;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Default;

namespace IxmeRen.Caching.Entities.Connections;

[Table("TrackConnections")]
public class TrackConnection : TrackConnectionBase, ITrackConnection<Track>, IIndexedConnection
{
    public int? PlaylistId { get; set; }
    public virtual Playlist Playlist { get; set; }

    public int? AlbumId { get; set; }
    public virtual Album Album { get; set; }

    public int? ArtistId { get; set; }
    public virtual Artist Artist { get; set; }

    public virtual Track Track { get; set; }
}
