/*
 * Holds album data; Client fills Id, Title, ImageLink and Artist, while IsSelected comes from
 * ModelBase.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.MusicFinland.Model;

public class Album : ModelBase
{
    public string Id { get; set; }
    public string ReleaseDate { get; set; }
    public List<Track> AllTracks { get; set; }
    public string ImageLink { get; set; }
    public string Artist { get; set; }
    public string Title {  get; set; }
}
