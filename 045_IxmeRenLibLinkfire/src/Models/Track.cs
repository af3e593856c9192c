/*
 * Parsed result: title, artists, a map from service name to link, and the cover image address.
 */
namespace IxmeRen.Lib.Linkfire.Models;

public class Track
{
    public string Title { get; set; }
    
    public List<string> Artists { get; set; }

    public Dictionary<string, string> Links { get; set; } = new();

    public string ImageLink { get; set; }
}
