/*
 * Models an album detail object: its title, description, count and image, plus known entities that
 * hold its Track list and Artist.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QUBmusique;

public class AlbumData
{
	[JsonProperty("name")]
	public string? Title { get; set; }

	[JsonProperty("description")]
	public string? Description { get; set; }

	/// <summary>
	/// This count is read from JSON on its own and is not checked against the length of
	/// KnownEntities.Tracks.
	/// </summary>
	[JsonProperty("tracksCount")]
	public int TracksCount { get; set; }

	[JsonProperty("knownEntities")]
	public AlbumKnowEntites? KnownEntities { get; set; }

	[JsonProperty("primaryImage")]
	public Image? PrimaryImage { get; set; }
}

public class AlbumKnowEntites
{
	[JsonProperty("tracks")]
	public List<Track>? Tracks { get; set; }

	[JsonProperty("artist")]
	public Artist? Artist { get; set; }
}

/// <summary>
/// TrackknowEntites uses this class too, so changing its keys changes both album and track parsing.
/// </summary>
public class Artist
{
	[JsonProperty("name")]
	public string? Title { get; set; }

	[JsonProperty("absoluteUrl")]
	public string? Link { get; set; }
}
