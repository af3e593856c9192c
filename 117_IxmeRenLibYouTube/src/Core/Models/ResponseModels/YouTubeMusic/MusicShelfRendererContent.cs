/*
 * One music shelf row, holding a responsive list item, a multi-row list item, or both; an absent
 * key leaves its property null.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicShelfRendererContent {
	[Newtonsoft.Json.JsonProperty("musicResponsiveListItemRenderer")]
	public MusicResponsiveListItemRenderer MusicResponsiveListItemRenderer { get; set; }

	[Newtonsoft.Json.JsonProperty("musicMultiRowListItemRenderer")]
	public MusicMultiRowListItemRenderer MusicMultiRowListItemRenderer { get; set; }
}
