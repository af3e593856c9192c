/*
 * Plex album carrying ClientId and RatingKey alongside the shared album fields; its tracks are
 * PlexTrackConnection rows that give each PlexTrack an Index.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.MediaItems.Plex;

[Table("PlexAlbums")]
public class PlexAlbum : AlbumBase, IMediaItemWithTracks<PlexTrack, PlexTrackConnection>, IPlexMediaItem
{
    public string ClientId { get; set; }
    public string RatingKey { get; set; }
    
    public virtual ICollection<PlexTrackConnection> TrackConnections { get; set; } = new List<PlexTrackConnection>();
}
