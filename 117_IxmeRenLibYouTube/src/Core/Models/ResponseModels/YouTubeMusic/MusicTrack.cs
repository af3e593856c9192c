/*
 * Holds a track entity from a mutation payload: ids, title, artwork, artist list and joined artist
 * names, album references, length, rating, share and logging data.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicTrack
{
	[Newtonsoft.Json.JsonProperty("id")]
	public string Id { get; set; }

	[Newtonsoft.Json.JsonProperty("title")]
	public string Title { get; set; }

	[Newtonsoft.Json.JsonProperty("thumbnailDetails")]
	public ThumbnailDetails ThumbnailDetails { get; set; }

	[Newtonsoft.Json.JsonProperty("artists")]
	public List<string> Artists { get; set; }

	[Newtonsoft.Json.JsonProperty("artistNames")]
	public string ArtistNames { get; set; }

	[Newtonsoft.Json.JsonProperty("videoId")]
	public string VideoId { get; set; }

	[Newtonsoft.Json.JsonProperty("audioModeVersion")]
	public string AudioModeVersion { get; set; }

	[Newtonsoft.Json.JsonProperty("userDetails")]
	public string UserDetails { get; set; }

	/// <summary>
	/// Album release, user details and share are plain strings here, not the nested entity types
	/// defined elsewhere in this namespace.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("albumRelease")]
	public string AlbumRelease { get; set; }

	[Newtonsoft.Json.JsonProperty("albumTrackIndex")]
	public string AlbumTrackIndex { get; set; }

	/// <summary>
	/// Kept as a string, so a value such as "215000" must be parsed to a number before any
	/// arithmetic.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("lengthMs")]
	public string LengthMs { get; set; }

	[Newtonsoft.Json.JsonProperty("contentRating")]
	public ContentRating ContentRating { get; set; }

	[Newtonsoft.Json.JsonProperty("share")]
	public string Share { get; set; }

	[Newtonsoft.Json.JsonProperty("loggingDirectives")]
	public LoggingDirectives LoggingDirectives { get; set; }
}
