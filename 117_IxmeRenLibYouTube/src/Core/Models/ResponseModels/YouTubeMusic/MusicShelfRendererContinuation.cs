/*
 * Wraps the next-continuation data found in a shelf's continuations list.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicShelfRendererContinuation {
	[Newtonsoft.Json.JsonProperty("nextContinuationData")]
	public ContinuationData NextContinuationData { get; set; }
}
