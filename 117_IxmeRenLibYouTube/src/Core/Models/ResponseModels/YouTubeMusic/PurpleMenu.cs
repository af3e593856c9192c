/*
 * Wraps a menu renderer, matching the JSON menu nesting.
 */
#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleMenu
{
	[Newtonsoft.Json.JsonProperty("menuRenderer")]
	public PurpleMenuRenderer MenuRenderer { get; set; }
}
