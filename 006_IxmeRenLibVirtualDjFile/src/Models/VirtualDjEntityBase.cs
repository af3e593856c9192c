/*
 * Holds the id, title and path shared by tracks and playlists; the two-argument constructor sets
 * the path to an empty string.
 */
namespace IxmeRen.Lib.VirtualDjFile.Models;

public abstract class VirtualDjEntityBase
{
    public string Id { get; set; }
    public string Title { get; set; }
    
    public string Path { get; set; }
    
    protected VirtualDjEntityBase(
        string id,
        string title,
        string path)
    {
        Id = id;
        Title = title;
        Path = path;
    }
    
    protected VirtualDjEntityBase(
        string id,
        string title) : this(id, title, string.Empty) { }
}
