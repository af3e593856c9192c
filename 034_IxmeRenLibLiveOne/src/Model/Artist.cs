/*
 * A service's artist: its id and its name.
 */
namespace IxmeRen.Lib.LiveOne.Model;

public class Artist
{
    public string Id { get; set; }
    public string ArtistName { get; set; }
}
