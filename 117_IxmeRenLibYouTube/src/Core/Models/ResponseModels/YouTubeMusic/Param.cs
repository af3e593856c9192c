/*
 * One key and value pair, both kept as strings.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class Param
{
	[Newtonsoft.Json.JsonProperty("key")]
	public string Key { get; set; }

	[Newtonsoft.Json.JsonProperty("value")]
	public string Value { get; set; }
}
