/*
 * Holds a playlist's id and title with its tracks as full Track objects.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Beatport.Models;

public class Playlist
{
    public string Id { get; set; }
    public string Title { get; set; }
    public List<Track> Tracks { get; set; }
}
