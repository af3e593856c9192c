/*
 * Menu item that navigates: its label text, icon, navigation endpoint and tracking params, with an
 * endpoint type that differs from the service item's.
 */
#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleMenuNavigationItemRenderer
{
	[Newtonsoft.Json.JsonProperty("text")]
	public Description Text { get; set; }

	[Newtonsoft.Json.JsonProperty("icon")]
	public Icon Icon { get; set; }

	[Newtonsoft.Json.JsonProperty("navigationEndpoint")]
	public FluffyNavigationEndpoint NavigationEndpoint { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }
}
