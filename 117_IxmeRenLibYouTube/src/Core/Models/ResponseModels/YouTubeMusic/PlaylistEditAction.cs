/*
 * Base for playlist edit actions; each subclass sets Action to its action name in its constructor.
 */
#nullable disable

using System;
using System.Text.Json.Serialization;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class PlaylistEditAction
{
    [Newtonsoft.Json.JsonProperty("action")]
    public string Action { get; set; }
}
