/*
 * Fields of one listing item: a post's title, thumbnail and permalink, or a comment's body and its
 * nested replies listing.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.RedditUrl.Models.JsonEntities;

public class ChildInfo
{
    [JsonProperty("title")]
    public string Title { get; set; }

    [JsonProperty("thumbnail")]
    public string Image { get; set; }

    [JsonProperty("permalink")]
    public string Url { get; set; }

    [JsonProperty("body")]
    public string Comment { get; set; }

    [JsonProperty("replies")]
    public ThreadInfo Replies { get; set; }
}
