/*
 * Wraps the list of text runs that make up a flex column's text.
 */
#nullable disable

using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicResponsiveListItemFlexColumnRendererText {
	[Newtonsoft.Json.JsonProperty("runs")]
	public List<PurpleRun> Runs { get; set; }
}
