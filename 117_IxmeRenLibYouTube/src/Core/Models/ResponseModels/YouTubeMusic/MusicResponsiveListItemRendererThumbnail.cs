/*
 * Wraps the music thumbnail renderer for a list row, matching the JSON nesting.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemRendererThumbnail
{
	[Newtonsoft.Json.JsonProperty("musicThumbnailRenderer")]
	public MusicThumbnailRenderer MusicThumbnailRenderer { get; set; }
}
