/*
 * One track row; the parser copies Album from the album title and never sets Duration.
 */
namespace IxmeRen.Lib.HmvStore.Models;

public class HmvTrack
{
    public string Title {get; set;}
    public string Artist {get; set;}
    public string Album {get; set;}
    public string Duration {get; set;}
}
