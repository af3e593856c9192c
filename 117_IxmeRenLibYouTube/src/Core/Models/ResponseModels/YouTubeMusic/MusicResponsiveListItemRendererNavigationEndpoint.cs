/*
 * Navigation target of a list row: click tracking params and the browse endpoint to open.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemRendererNavigationEndpoint
{
	[Newtonsoft.Json.JsonProperty("clickTrackingParams")]
	public string ClickTrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("browseEndpoint")]
	public BrowseEndpoint BrowseEndpoint { get; set; }
}
