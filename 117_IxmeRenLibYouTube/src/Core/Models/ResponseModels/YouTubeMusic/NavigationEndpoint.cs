/*
 * Generic navigation target with click tracking params and a browse endpoint, the same shape as a
 * list row's endpoint.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NavigationEndpoint
{
	[Newtonsoft.Json.JsonProperty("clickTrackingParams")]
	public string ClickTrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("browseEndpoint")]
	public BrowseEndpoint BrowseEndpoint { get; set; }
}
