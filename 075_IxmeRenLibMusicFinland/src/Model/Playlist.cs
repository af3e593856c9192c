/*
 * Holds a playlist's title, cover image link and list of tracks.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.MusicFinland.Model;

public class Playlist : ModelBase
{
    public string Title { get; set; }
    public string ImageLink { get; set; }
    public List<Track> AllTracks { get; set; }
}
