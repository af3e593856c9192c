namespace IxmeRen.Lib.MusicFinland.Model;

public class Track : ModelBase
{
    public string Id { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// "mm:ss".
    /// </summary>
    public string Duration { get; set; }
    public string Album { get; set; }
    public string Artist { get; set; }
    /// <summary>
    /// Ids given by the client to the track's album and artist: the track's position in the playlist.
    /// </summary>
    public string AlbumId { get; set; }
    public string ArtistId { get; set; }
    public string ImageLink { get; set; }
}
