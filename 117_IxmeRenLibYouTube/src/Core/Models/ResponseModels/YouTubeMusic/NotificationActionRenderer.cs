/*
 * Notification action holding only its response text, as a Description.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NotificationActionRenderer
{
	[Newtonsoft.Json.JsonProperty("responseText")]
	public Description ResponseText { get; set; }
}
