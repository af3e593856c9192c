/*
 * Holds one parsed track with its id, name and artist.
 */
namespace IxmeRen.Lib.BBCSoundsUrl.Models;

public class BBCTrack
{
    public string Id {get;set;}
    public string Title {get;set;}
    public string Artist {get;set;}
}
