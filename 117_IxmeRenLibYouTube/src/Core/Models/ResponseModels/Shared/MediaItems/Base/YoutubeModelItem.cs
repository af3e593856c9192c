/*
 * Base for response items, giving each the "error" object when the JSON has one.
 */
using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;

public class YoutubeModelItem
{
    [JsonProperty("error")]
    public Error Error { get; set; }
}
