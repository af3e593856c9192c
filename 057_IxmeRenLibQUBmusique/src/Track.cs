/*
 * Maps a track JSON object, with its nested album, artist and image, onto Track and its helper
 * classes.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QUBmusique;
public class Track
{
	[JsonProperty("id")]
	public int Id { get; set; }

	/// <summary>
	/// This is separate from Id, because "trackIdInPlaylist" is its own JSON key.
	/// </summary>
	[JsonProperty("trackIdInPlaylist")]
	public int IdInPlaylist { get; set; }

	[JsonProperty("name")]
	public string? Title { get; set; }
	[JsonProperty("durationSeconds")]
	public int Duration { get; set; }

	[JsonProperty("knownEntities")]
	public TrackknowEntites KnownEntities { get; set; } = new TrackknowEntites();

	[JsonProperty("image")]
	public Image Image { get; set; } = new Image();
}

public class TrackknowEntites
{
	[JsonProperty("album")]
	public Album Album { get; set; } = new Album();

	[JsonProperty("artist")]
	public Artist Artist { get; set; } = new Artist();
}

public class Image
{
	[JsonProperty("url")]
	public string? Url { get; set; }
}
