/*
 * Navigation target on a text run: click tracking params plus optional typed targets for watch,
 * browse, watch playlist, playlist editor, add to playlist, share entity and confirm dialog, any
 * of which may be absent and left null.
 */
#nullable disable

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleNavigationEndpoint
{
	[Newtonsoft.Json.JsonProperty("clickTrackingParams")]
	public string ClickTrackingParams { get; set; }

	/// <summary>
	/// Each typed target ignores JSON nulls: it is skipped on read and left out on write when null,
	/// while ClickTrackingParams is written even when null.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("watchEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public PurpleWatchEndpoint WatchEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("browseEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public BrowseEndpoint BrowseEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("watchPlaylistEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public NavigationEndpointWatchPlaylistEndpoint WatchPlaylistEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("playlistEditorEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public PlaylistEditorEndpointClass PlaylistEditorEndpoint { get; set; }

	/// <summary>
	/// Reuses PlaylistEditorEndpointClass, since both targets carry only a playlist id.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("addToPlaylistEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public PlaylistEditorEndpointClass AddToPlaylistEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("shareEntityEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public ShareEntityEndpoint ShareEntityEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("confirmDialogEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public ConfirmDialogEndpoint ConfirmDialogEndpoint { get; set; }
}
