/*
 * Queue add action: the target to queue, an insert position string and a list of commands.
 */
#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PurpleQueueAddEndpoint
{
	[Newtonsoft.Json.JsonProperty("queueTarget")]
	public Target QueueTarget { get; set; }

	[Newtonsoft.Json.JsonProperty("queueInsertPosition")]
	public string QueueInsertPosition { get; set; }

	[Newtonsoft.Json.JsonProperty("commands")]
	public List<Command> Commands { get; set; }
}
