/*
 * A scraped playlist: a title, plus Tracks, which starts as an empty list.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Groovershark.Models;

public class Playlist
{
    public Playlist() => this.Tracks = new List<Track>();
    public string Title { get; set; }
    public List<Track> Tracks { get; set; }
}
