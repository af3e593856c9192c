/*
 * A menu with its list of items, tracking params, accessibility data and optional top-level
 * buttons.
 */
#nullable disable

using System.Collections.Generic;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleMenuRenderer
{
	[Newtonsoft.Json.JsonProperty("items")]
	public List<PurpleItem> Items { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }

	/// <summary>
	/// Ignores JSON nulls, so a menu without buttons keeps TopLevelButtons null and writes no key
	/// for it.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("topLevelButtons", NullValueHandling = NullValueHandling.Ignore)]
	public List<PurpleTopLevelButton> TopLevelButtons { get; set; }

	[Newtonsoft.Json.JsonProperty("accessibility")]
	public AccessibilityPauseDataClass Accessibility { get; set; }
}
