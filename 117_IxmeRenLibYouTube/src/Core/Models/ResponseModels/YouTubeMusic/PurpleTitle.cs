/*
 * A title made of text runs, each of which may carry a link.
 */
#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleTitle
{
	[Newtonsoft.Json.JsonProperty("runs")]
	public System.Collections.Generic.List<PurpleRun> Runs { get; set; }
}
