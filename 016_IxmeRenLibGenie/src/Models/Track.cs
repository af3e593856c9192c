/*
 * Holds one track's formatted title, artist and album, plus an image URL with an https prefix.
 */
namespace IxmeRen.Lib.Genie.Models;

public class Track
{
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
    public string Image { get; set; }
}
