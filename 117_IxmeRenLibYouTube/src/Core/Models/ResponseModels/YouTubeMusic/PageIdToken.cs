/*
 * Holds the page id string read from the JSON pageId field.
 */
#nullable disable

using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PageIdToken
{
    [Newtonsoft.Json.JsonProperty("pageId")]
    public string PageId { get; set; }
}
