/*
 * Maps a user JSON object's id, names, email and groups onto nullable strings.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.QUBmusique;

public class UserInfo
{
	[JsonProperty("id")]
	public string? Id { get; set; }

	[JsonProperty("firstname")]
	public string? Firstname { get; set; }

	[JsonProperty("lastname")]
	public string? Lastname { get; set; }

	[JsonProperty("email")]
	public string? Email { get; set; }

	/// <summary>
	/// Keeps its lower-case name and is read as one string value.
	/// </summary>
	[JsonProperty("groups")]
	public string? groups { get; set; }
}
