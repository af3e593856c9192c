/*
 * Wraps a music thumbnail renderer, exposed here as MusicRenderer.
 */
#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleThumbnailRenderer
{
	[Newtonsoft.Json.JsonProperty("musicThumbnailRenderer")]
	public MusicThumbnailRenderer MusicRenderer { get; set; }
}
