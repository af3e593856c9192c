/*
 * Album data filled by ParseAlbum: formatted title and artist, cover source, parsed tracks.
 */
namespace IxmeRen.Lib.BugsUrl.Models;

using System.Collections.Generic;

public class BugsUrlAlbum
{
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Image { get; set; }
    public List<BugsUrlTrack> Tracks { get; set; }
}
