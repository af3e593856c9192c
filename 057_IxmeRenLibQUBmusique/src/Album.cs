/*
 * Maps an album JSON object onto its link, cover image, title and track count.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QUBmusique;

public class Album
{
	[JsonProperty("absoluteUrl")]
	public string? Link { get; set; }

	[JsonProperty("image")]
	public Image? ImageLink { get; set; }

	[JsonProperty("name")]
	public string? Title { get; set; }

	/// <summary>
	/// Has no JsonProperty, so it only fills from a JSON key named ArtistName.
	/// </summary>
	public string? ArtistName { get; set; }

	[JsonProperty("tracksCount")]
	public int TrackCount { get; set; }
}
