/*
 * Shared columns for every cached media item: identifiers, display text, an update time, a
 * required owning service, and the tab links that place it on tabs. Collections start as empty
 * lists, so a new item never has a null TabConnections.
 */
using System.ComponentModel.DataAnnotations.Schema;
using IxmeRen.Caching.Entities.Connections;
using IxmeRen.Db.Entities.Abstract;

namespace IxmeRen.Caching.Entities.Abstract;

[Table("MediaItems")]
public abstract class MediaItemBase : EntityBase
{
    public string InnerId { get; set; }
    
    public string Title { get; set; }
    public string Url { get; set; }
    public string? Description { get; set; }
    public string? ImageLink { get; set; }

    public DateTime UpdatedAt { get; set; }
    
    /// <summary>
    /// This key is non-nullable, so each media item must belong to a service.
    /// </summary>
    public int ServiceId { get; set; }
    public virtual Service Service { get; set; }
    
    public virtual ICollection<TabMediaItemConnection> TabConnections { get; set; } = new List<TabMediaItemConnection>();
}
