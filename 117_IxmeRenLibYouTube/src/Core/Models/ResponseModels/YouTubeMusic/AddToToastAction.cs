/*
 * Wraps the item that a toast notification action shows.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AddToToastAction
    {
        [Newtonsoft.Json.JsonProperty("item")]
        public AddToToastActionItem Item { get; set; }
    }
}
