/*
 * Holds a playlist's formatted title and its tracks in page order.
 */
namespace IxmeRen.Lib.Genie.Models;

public class Playlist
{
	public string Title { get; set; }
	public List<Track> Tracks { get; set; }
}
