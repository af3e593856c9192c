/*
 * A toast item holds a notification text renderer, an action renderer, or both. Each stays null
 * when its key is missing.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AddToToastActionItem
    {
        [Newtonsoft.Json.JsonProperty("notificationTextRenderer")]
        public NotificationTextRenderer? NotificationTextRenderer { get; set; }

        [Newtonsoft.Json.JsonProperty("notificationActionRenderer")]
        public NotificationActionRenderer? NotificationActionRenderer { get; set; }
    }
}
