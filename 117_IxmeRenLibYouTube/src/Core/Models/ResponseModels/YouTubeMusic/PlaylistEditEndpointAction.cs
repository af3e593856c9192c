/*
 * One edit action within a playlist edit endpoint: an action name plus the set-video id and
 * removed video id it refers to; unused keys stay null.
 */
#nullable disable

using System;
using System.Text.Json.Serialization;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditEndpointAction
{
    [Newtonsoft.Json.JsonProperty("setVideoId")]
    public string SetVideoId { get; set; }

    [Newtonsoft.Json.JsonProperty("action")]
    public string Action { get; set; }

    [Newtonsoft.Json.JsonProperty("removedVideoId")]
    public string RemovedVideoId { get; set; }
}
