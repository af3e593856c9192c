/*
 * Plain holder for an artist's id, title, page link and image.
 */
namespace IxmeRen.Lib.Beatport.Models;

public class Artist {
    public string Id { get; set; }
    public string Title { get; set; }
    public string Url { get; set; }
    public string ImageUri { get; set; }
}
