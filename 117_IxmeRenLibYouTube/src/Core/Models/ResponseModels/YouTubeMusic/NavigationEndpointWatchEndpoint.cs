/*
 * Watch target with a video id, a playlist id and an opaque params string.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NavigationEndpointWatchEndpoint
{
	[Newtonsoft.Json.JsonProperty("videoId")]
	public string VideoId { get; set; }

	[Newtonsoft.Json.JsonProperty("playlistId")]
	public string PlaylistId { get; set; }

	[Newtonsoft.Json.JsonProperty("params")]
	public string Params { get; set; }
}
