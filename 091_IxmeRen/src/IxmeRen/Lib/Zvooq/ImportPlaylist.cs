/*
 * Holds one track's id with its track, artist and album names.
 */
namespace IxmeRen.Lib.Zvooq;

public class ImportPlaylist
{
    public int TrackId { get; set; }
    public string TrackName { get; set; }
    public string ArtistName { get; set; }
    public string AlbumName { get; set; }
}
