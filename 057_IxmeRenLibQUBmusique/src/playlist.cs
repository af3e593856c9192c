/*
 * Models a playlist JSON object whose tracks arrive by two routes:
 * knownEntities.tracks.associatedEntities gives full Track objects, and track.itemListElement
 * gives a name and album string for each entry.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QUBmusique;
public class PlaylistData
{
	[JsonProperty("name")]
	public string? Title { get; set; }

	[JsonProperty("description")]
	public string? Description { get; set; }

	[JsonProperty("tracksCount")]
	public int TracksCount { get; set; }

	[JsonProperty("knownEntities")]
	public KnowEntites? KnownEntities { get; set; }

	[JsonProperty("primaryImage")]
	public Image? PrimaryImage { get; set; }

	/// <summary>
	/// The key here is the singular "track", which names a wrapper object and not an array.
	/// </summary>
	[JsonProperty("track")]
	public Tracks? Tracks { get; set; }
}

public class Tracks
{
	[JsonProperty("itemListElement")]
	public List<TrackItem>? Items { get; set; }
}

public class TrackItem
{
	[JsonProperty("item")]
	public Item? Item { get; set; }
}

public class Item
{
	[JsonProperty("name")]
	public string? Name { get; set; }

	/// <summary>
	/// "inAlbum" is read as a plain string, unlike the Album object inside Track.
	/// </summary>
	[JsonProperty("inAlbum")]
	public string? Album { get; set; }
}

public class KnowEntites
{
	/// <summary>
	/// Here JSON "tracks" is an object that wraps associatedEntities, not the list itself.
	/// </summary>
	[JsonProperty("tracks")]
	public PlaylistknowEntites? TracksHolder { get; set; }
}

public class PlaylistknowEntites
{
	[JsonProperty("associatedEntities")]
	public List<Track>? Tracks { get; set; }
}
