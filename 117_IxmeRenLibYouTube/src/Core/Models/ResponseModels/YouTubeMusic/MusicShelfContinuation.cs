/*
 * Holds a later page of a music shelf, with items typed as ContentElement, continuation entries
 * for the next page, and an auto-reload flag.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicShelfContinuation
{
	[Newtonsoft.Json.JsonProperty("contents")]
	public List<ContentElement> Contents { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }

	[Newtonsoft.Json.JsonProperty("continuations")]
	public List<Continuation> Continuations { get; set; }

	/// <summary>
	/// A missing key leaves this false.
	/// </summary>
	[Newtonsoft.Json.JsonProperty("autoReloadWhenEmpty")]
	public bool AutoReloadWhenEmpty { get; set; }
}
