/*
 * Release data filled by MusicBrainzClient: header fields, joined sidebar text and the track list.
 */
namespace IxmeRen.Lib.MusicBrainz.Models;

public class Playlist
{
    public string Id { get; set; }

    public IEnumerable<Track> AllTracks { get; set; }

    public string Description { get; set; }

    public string ImageLink { get; set; }

    public string Title { get; set; }

    public string Artist { get; set; }

    public string Album { get; set; }
}
