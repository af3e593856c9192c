/*
 * One track row from ParseTracks: trackid attribute, formatted texts, thumbnail source.
 */
namespace IxmeRen.Lib.BugsUrl.Models;


public class BugsUrlTrack
{
    public string Id { get; set; }
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
    public string Image { get; set; }
}
