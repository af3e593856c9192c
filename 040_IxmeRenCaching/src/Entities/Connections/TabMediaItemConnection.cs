/*
 * Places a media item at an indexed position on a tab. The tab is required, while the playlist,
 * album, track, artist and genre links are each optional.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Abstract;
using IxmeRen.Caching.Entities.MediaItems.Base;
using IxmeRen.Caching.Entities.MediaItems.Default;

namespace IxmeRen.Caching.Entities.Connections;

[Table("TabMediaItemConnections")]
public class TabMediaItemConnection : IndexedConnection
{
    public int? PlaylistId { get; set; }
    public virtual PlaylistBase Playlist { get; set; }

    public int? AlbumId { get; set; }
    /// <summary>
    /// Typed as AlbumBase, so either an Album or a PlexAlbum can be linked here.
    /// </summary>
    public virtual AlbumBase Album { get; set; }

    public int? TrackId { get; set; }
    public virtual TrackBase Track { get; set; }
    
    public int? ArtistId { get; set; }
    public virtual ArtistBase Artist { get; set; }
    
    public int? GenreId { get; set; }
    public virtual Genre Genre { get; set; }

    public int TabId { get; set; }
    public virtual Tab Tab { get; set; }
}
