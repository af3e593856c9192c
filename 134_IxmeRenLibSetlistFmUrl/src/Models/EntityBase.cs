/*
 * Gives Playlist and Track a shared, nullable Title property.
 */
namespace IxmeRen.Lib.SetlistFmUrl.Models;

public abstract class EntityBase
{
    public string? Title { get; set; }
}
