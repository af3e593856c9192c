/*
 * Plex track with ClientId and RatingKey; TrackConnections holds every PlexTrackConnection row
 * that places it in a Plex playlist, album or artist.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.MediaItems.Plex;

[Table("PlexTracks")]
public class PlexTrack : TrackBase, IPlexMediaItem
{
    public string ClientId { get; set; }
    public string RatingKey { get; set; }
    
    public virtual ICollection<PlexTrackConnection> TrackConnections { get; set; } = new List<PlexTrackConnection>();
}
