/*
 * An album with its songs; AllTrack starts as an empty list, not null.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.LiveOne.Model;

public class Album
{
    public string Id { get; set; }
    public string Name { get; set; }
    public string ArtistName { get; set; }
    public List<Track> AllTrack { get; set; } = new();
}
