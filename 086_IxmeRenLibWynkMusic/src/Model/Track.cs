/*
 * Song as returned to callers. Artist and ArtistId may be null when the response gave neither an
 * artist nor a director.
 */
namespace IxmeRen.Lib.WynkMusic.Model;

public class Track
{
    public string Id { get; set; } = default!;
    public string Title { get; set; } = default!;
    public int Duration { get; set; }
    public string? ArtistId { get; set; } = default!;
    public string? Artist { get; set; } = default!;
    public string? Album { get; set; } = default!;
    public string Description { get; set; } = default!;
}
