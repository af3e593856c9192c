/*
 * Flattened track record with artists as plain strings; the properties marked with ? may be null,
 * such as duration, genres, link, image and Isrc, and ItemId is kept apart from Id.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.Beatport.Models;

public class Track
{
    public string Id { get; set; }
    public string Title { get; set; }
    public List<string> Artists { get; set; }
    public string Album { get; set; }
    public string? Duration { get; set; }
    public string? Genres { get; set; }
    public string? Url { get; set; }
    public string? ImageUri { get; set; }
    public string? Isrc { get; set; }
    public string ItemId { get; set; }
}
