/*
 * Holds one album's identity, title, artist, track list and page address.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Bandcamp;

public class Album
{
    public string? Id {get; set; }
    public string? Title { get; set; }
    public string? Artist { get; set; }
    public List<Track>? Tracks {get; set; }
    public string? Url { get; set; }
}
