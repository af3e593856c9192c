/*
 * Default artist whose tracks come through TrackConnection rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.Interfaces;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.MediaItems.Default;

[Table("Artists")]
public class Artist : ArtistBase, IMediaItemWithTracks<Track, TrackConnection>
{
    /// <summary>
    /// These hide the ArtistBase properties with new, so code holding an ArtistBase reference reads
    /// the inherited ones instead.
    /// </summary>
    public new int? FansCount { get; set; }
    public new string Genres { get; set; }

    public virtual ICollection<TrackConnection> TrackConnections { get; set; } = new List<TrackConnection>();
}
