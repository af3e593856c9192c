/*
 * Default track; TrackConnections lists every link row that places it in a playlist, album or
 * artist.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Caching.Entities.MediaItems.Base;

namespace IxmeRen.Caching.Entities.MediaItems.Default;

[Table("Tracks")]
public class Track : TrackBase
{
    public virtual ICollection<TrackConnection> TrackConnections { get; set; } = new List<TrackConnection>();
}
