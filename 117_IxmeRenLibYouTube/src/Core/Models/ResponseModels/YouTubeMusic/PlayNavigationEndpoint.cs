/*
 * Play action target: click tracking params plus a single-video watch endpoint, a watch-playlist
 * endpoint, or both; an absent one stays null.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlayNavigationEndpoint
{
	[Newtonsoft.Json.JsonProperty("clickTrackingParams")]
	public string ClickTrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("watchEndpoint")]
	public PlayNavigationEndpointWatchEndpoint WatchEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("watchPlaylistEndpoint")]
	public WatchPlaylistEndpoint WatchPlaylistEndpoint { get; set; }
}
