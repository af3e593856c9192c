/*
 * Menu item that triggers a service endpoint, such as a queue add or a playlist edit, rather than
 * navigating: label, icon, endpoint and tracking params.
 */
#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleMenuServiceItemRenderer
{
	[Newtonsoft.Json.JsonProperty("text")]
	public Description Text { get; set; }

	[Newtonsoft.Json.JsonProperty("icon")]
	public Icon Icon { get; set; }

	[Newtonsoft.Json.JsonProperty("serviceEndpoint")]
	public PurpleServiceEndpoint ServiceEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }
}
