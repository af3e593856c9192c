#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Usually several sizes of the same image; list order is as the service sends it.
/// </summary>
public class MusicThumbnailRendererThumbnail
{
	[Newtonsoft.Json.JsonProperty("thumbnails")]
	public List<ThumbnailElement> Thumbnails { get; set; }
}
