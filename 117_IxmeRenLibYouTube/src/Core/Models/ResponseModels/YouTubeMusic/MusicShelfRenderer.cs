/*
 * First page of a music shelf; its continuations use MusicShelfRendererContinuation, which wraps
 * the next-continuation data, unlike the continuation page's type.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicShelfRenderer
{
	[Newtonsoft.Json.JsonProperty("contents")]
	public List<MusicShelfRendererContent> Contents { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("continuations")]
	public List<MusicShelfRendererContinuation> Continuations { get; set; }
}
