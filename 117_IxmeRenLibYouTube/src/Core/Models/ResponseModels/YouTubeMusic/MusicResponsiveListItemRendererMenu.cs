/*
 * Wraps the menu renderer that holds a list row's items and buttons.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemRendererMenu {
	[Newtonsoft.Json.JsonProperty("menuRenderer")]
	public PurpleMenuRenderer MenuRenderer { get; set; }
}
