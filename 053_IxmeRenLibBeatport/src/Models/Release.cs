/*
 * Holds a release with artists kept as plain strings and tracks as full Track objects, plus link
 * and image.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Beatport.Models;

public class Release
{
    public string Id { get; set; }
    public string Title { get; set; }
    public List<string> Artists { get; set; }
    public List<Track> Tracks { get; set; }
    public string Url { get; set; }
    public string ImageUri { get; set; }
}
