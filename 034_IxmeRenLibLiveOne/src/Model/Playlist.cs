/*
 * A playlist's id, title and songs; the song list starts empty, not null.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.LiveOne.Model;

public class Playlist
{
    public string Id { get; set; }
    public string Title { get; set; }
    public List<Track> AllTracks { get; set; } = new();
}
