/*
 * One menu item: a navigation item, a service item, a toggle service item, or a mix; each ignores
 * JSON nulls, so absent kinds stay null and are left out on write.
 */
#nullable disable

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleItem
{
	[Newtonsoft.Json.JsonProperty("menuNavigationItemRenderer", NullValueHandling = NullValueHandling.Ignore)]
	public PurpleMenuNavigationItemRenderer MenuNavigationItemRenderer { get; set; }

	[Newtonsoft.Json.JsonProperty("menuServiceItemRenderer", NullValueHandling = NullValueHandling.Ignore)]
	public PurpleMenuServiceItemRenderer MenuServiceItemRenderer { get; set; }

	[Newtonsoft.Json.JsonProperty("toggleMenuServiceItemRenderer", NullValueHandling = NullValueHandling.Ignore)]
	public ToggleMenuServiceItemRenderer ToggleMenuServiceItemRenderer { get; set; }
}
