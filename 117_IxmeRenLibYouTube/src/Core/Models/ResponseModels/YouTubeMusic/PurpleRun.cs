/*
 * One piece of text in a run list, with an optional navigation endpoint that stays null when the
 * JSON has none.
 */
#nullable disable

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleRun
{
	[Newtonsoft.Json.JsonProperty("text")]
	public string Text { get; set; }

	[Newtonsoft.Json.JsonProperty("navigationEndpoint", NullValueHandling = NullValueHandling.Ignore)]
	public PurpleNavigationEndpoint NavigationEndpoint { get; set; }
}
