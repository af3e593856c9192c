/*
 * Body of a mutation, with one optional property for each entity kind: album release user detail,
 * artist, track user detail, share, track, album release detail and album release; any key absent
 * from the JSON leaves its property null.
 */
#nullable disable

using System.Text.Json.Serialization;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class Payload
{
	/// <summary>
	/// Every property ignores nulls: a JSON null is skipped on read, and a null property is left
	/// out on write, so serialized output holds only the entities that are set.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("musicAlbumReleaseUserDetail", NullValueHandling = NullValueHandling.Ignore)]
	public MusicAlbumReleaseUserDetail MusicAlbumReleaseUserDetail { get; set; }

	[Newtonsoft.Json.JsonProperty("musicArtist", NullValueHandling = NullValueHandling.Ignore)]
	public MusicArtist MusicArtist { get; set; }

	[Newtonsoft.Json.JsonProperty("musicTrackUserDetail", NullValueHandling = NullValueHandling.Ignore)]
	public MusicTrackUserDetail MusicTrackUserDetail { get; set; }

	[Newtonsoft.Json.JsonProperty("musicShare", NullValueHandling = NullValueHandling.Ignore)]
	public MusicShare MusicShare { get; set; }

	[Newtonsoft.Json.JsonProperty("musicTrack", NullValueHandling = NullValueHandling.Ignore)]
	public MusicTrack MusicTrack { get; set; }

	[Newtonsoft.Json.JsonProperty("musicAlbumReleaseDetail", NullValueHandling = NullValueHandling.Ignore)]
	public MusicAlbumReleaseDetail MusicAlbumReleaseDetail { get; set; }

	[Newtonsoft.Json.JsonProperty("musicAlbumRelease", NullValueHandling = NullValueHandling.Ignore)]
	public MusicAlbumRelease MusicAlbumRelease { get; set; }
}
