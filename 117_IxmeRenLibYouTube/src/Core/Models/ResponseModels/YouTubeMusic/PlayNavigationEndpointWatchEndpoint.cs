/*
 * Watch target for playing from a list: the video id, the playlist id, the set-video id of the
 * playlist entry, and music-specific watch configs.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlayNavigationEndpointWatchEndpoint
{
	[Newtonsoft.Json.JsonProperty("videoId")]
	public string VideoId { get; set; }

	[Newtonsoft.Json.JsonProperty("playlistId")]
	public string PlaylistId { get; set; }

	[Newtonsoft.Json.JsonProperty("playlistSetVideoId")]
	public string PlaylistSetVideoId { get; set; }

	[Newtonsoft.Json.JsonProperty("watchEndpointMusicSupportedConfigs")]
	public WatchEndpointMusicSupportedConfigs WatchEndpointMusicSupportedConfigs { get; set; }
}
