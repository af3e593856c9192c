/*
 * Notification text block: the success message as a Description, plus tracking params.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class NotificationTextRenderer
{
	[Newtonsoft.Json.JsonProperty("successResponseText")]
	public Description SuccessResponseText { get; set; }

	[Newtonsoft.Json.JsonProperty("trackingParams")]
	public string TrackingParams { get; set; }
}
