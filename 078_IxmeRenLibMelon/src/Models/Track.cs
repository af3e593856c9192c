/*
 * One scraped song's title, comma-joined artists, album and cover link.
 */
namespace IxmeRen.Lib.Melon.Models;

public class Track
{
    public string Title { get; set; }
    public string Artist { get; set; }
    public string Album { get; set; }
    public string ImageLink { get; set; }
}
