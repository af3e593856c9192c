/*
 * Holds a playlist's title, its stored file path and its track list.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.SamsungMusic.Models;
public class SamsungPlaylist
{
    public string Title { get; set; }
    public string Path { get; set; }
    public List<SamsungTrack> Tracks { get; set; }
}
