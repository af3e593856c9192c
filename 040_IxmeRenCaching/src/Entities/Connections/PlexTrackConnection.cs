/*
 * Plex-specific indexed link that places a PlexTrack at a position inside a Plex playlist, album
 * or artist, and also stores a PlaylistMemberId string.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections.Base;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Plex;

namespace IxmeRen.Caching.Entities.Connections;

[Table("PlexTrackConnections")]
public class PlexTrackConnection : TrackConnectionBase, ITrackConnection<PlexTrack>, IIndexedConnection
{
    public string PlaylistMemberId { get; set; }
    
    /// <summary>
    /// The owner keys are each nullable, so a row may name a playlist, an album or an artist.
    /// </summary>
    public int? PlaylistId { get; set; }
    public virtual PlexPlaylist Playlist { get; set; }

    public int? AlbumId { get; set; }
    public virtual PlexAlbum Album { get; set; }

    public int? ArtistId { get; set; }
    public virtual PlexArtist Artist { get; set; }

    public virtual PlexTrack Track { get; set; }
}
