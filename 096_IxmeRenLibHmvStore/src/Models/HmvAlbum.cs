/*
 * Album data as scraped; Image is an img src or an empty string.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.HmvStore.Models;

public class HmvAlbum
{
    public string Title {get; set;}
    public string Artist {get; set;}
    public string Image {get; set;}
    public List<HmvTrack> Tracks {get; set;}
}
