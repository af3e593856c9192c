/*
 * Holds one track's identity, title, mm:ss duration, album, artist and page address.
 */
namespace IxmeRen.Lib.Bandcamp;

public class Track
{
    public string? Id { get; set; }
    public string? Title { get; set; }
    public string? Duration { get; set; }
    public string? Album { get; set; }
    public string? Artist { get; set; }
    public string? Url { get; set; }
}
