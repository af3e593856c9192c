/*
 * Watch-playlist target: a playlist id and a params string kept unparsed.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NavigationEndpointWatchPlaylistEndpoint
{
	[Newtonsoft.Json.JsonProperty("playlistId")]
	public string PlaylistId { get; set; }

	[Newtonsoft.Json.JsonProperty("params")]
	public string Params { get; set; }
}
