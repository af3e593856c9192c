/*
 * One track row; Album and ImageLink are copied from the release, and so is Artist when it is
 * empty.
 */
namespace IxmeRen.Lib.MusicBrainz.Models;

public class Track
{
    public string Id { get; set; }

    public string Title { get; set; }

    public string Duration { get; set; }

    public string ImageLink { get; set; }

    public string Artist { get; set; }

    public string Album { get; set; }
}
