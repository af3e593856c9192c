/*
 * Describes a music thumbnail: the image list under Thumbnail, crop and scale hints kept as raw
 * strings, and tracking params.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicThumbnailRenderer
{
	[Newtonsoft.Json.JsonProperty("thumbnail")]
	public MusicThumbnailRendererThumbnail Thumbnail { get; set; }

	[Newtonsoft.Json.JsonProperty("thumbnailCrop")]
	public string ThumbnailCrop { get; set; }

	[Newtonsoft.Json.JsonProperty("thumbnailScale")]
	public string ThumbnailScale { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }
}
