/*
 * Wraps the item thumbnail overlay renderer for a list row, matching the JSON nesting.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class Overlay
{
	[Newtonsoft.Json.JsonProperty("musicItemThumbnailOverlayRenderer")]
	public MusicItemThumbnailOverlayRenderer MusicItemThumbnailOverlayRenderer { get; set; }
}
