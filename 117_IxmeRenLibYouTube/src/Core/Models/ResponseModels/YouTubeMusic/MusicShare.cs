/*
 * Share data for an entity: its id and a serialized share entity string kept as received.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class MusicShare
{
	[Newtonsoft.Json.JsonProperty("id")]
	public string Id { get; set; }

	[Newtonsoft.Json.JsonProperty("serializedShareEntity")]
	public string SerializedShareEntity { get; set; }
}
