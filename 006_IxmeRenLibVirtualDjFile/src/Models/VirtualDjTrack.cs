/*
 * A track whose artist and duration are kept as plain text.
 */
namespace IxmeRen.Lib.VirtualDjFile.Models;

public class VirtualDjTrack : VirtualDjEntityBase
{
    public string Artist { get; set; }
    public string Duration { get; set; }
    
    public VirtualDjTrack(
        string id,
        string title,
        string path,
        string artist,
        string duration)
        : base(id, title, path)
    {
        Path = path;
        Artist = artist;
        Duration = duration;
    }
    
    /// <summary>
    /// Without an id, the id is a hash of the four fields; HashCode.Combine is seeded per process,
    /// so ids change between runs.
    /// </summary>
    public VirtualDjTrack(
        string title,
        string path,
        string artist,
        string duration)
        : this(HashCode.Combine(title, path, artist, duration).ToString(), title, path, artist, duration) { }

    /// <summary>
    /// Leaves the path empty before the id is hashed.
    /// </summary>
    public VirtualDjTrack(
        string title,
        string artist,
        string duration)
        : this(title, string.Empty, artist, duration) { }
}
