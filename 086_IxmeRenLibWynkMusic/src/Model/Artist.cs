/*
 * Artist as returned to callers; Tracks is set only when loaded from the artist's page.
 */
namespace IxmeRen.Lib.WynkMusic.Model;

public class Artist
{
    public string Id { get; set; } = default!;
    public string ArtistName { get; set; } = default!;
    public List<Track> Tracks { get; set; } = null!;
}
