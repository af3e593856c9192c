/*
 * One entity change record: an entity key, a type string, and a payload holding the changed
 * entity.
 */
#nullable disable

using System;
using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class Mutation
{
	[Newtonsoft.Json.JsonProperty("entityKey")]
	public string EntityKey { get; set; }

	[Newtonsoft.Json.JsonProperty("type")]
	public string Type { get; set; }

	[Newtonsoft.Json.JsonProperty("payload")]
	public Payload Payload { get; set; }
}
