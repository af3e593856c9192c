/*
 * Service endpoint of a menu item: click tracking params plus a queue add endpoint, a playlist
 * edit endpoint, or both; each ignores JSON nulls, so unused ones stay null and are not written.
 */
#nullable disable

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleServiceEndpoint
{
	[Newtonsoft.Json.JsonProperty("clickTrackingParams")]
	public string ClickTrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("queueAddEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public PurpleQueueAddEndpoint QueueAddEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("playlistEditEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public PlaylistEditEndpoint PlaylistEditEndpoint { get; set; }
}
