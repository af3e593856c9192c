/*
 * Per-user state for a track: its own id, the parent track string, and a like state string.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicTrackUserDetail
{
	[Newtonsoft.Json.JsonProperty("id")]
	public string Id { get; set; }

	[Newtonsoft.Json.JsonProperty("parentTrack")]
	public string ParentTrack { get; set; }

	[Newtonsoft.Json.JsonProperty("likeState")]
	public string LikeState { get; set; }
}
