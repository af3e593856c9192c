namespace IxmeRen.Lib.MusicFinland.Model;

public class Artist : ModelBase
{
    /// <summary>
    /// Holds the track's position in the playlist, not an id from the service.
    /// </summary>
    public string Id { get; set; }
    public string ArtistName { get; set; }
    public string Album { get; set; }
}
