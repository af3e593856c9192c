/*
 * Holds a parsed Sounds page: title, cover image source and tracks.
 */
namespace IxmeRen.Lib.BBCSoundsUrl.Models;

public class BBCPlaylist
{
    public string Title {get;set;}
    public string Image {get;set;}
    public List<BBCTrack> Tracks {get;set;}
}
