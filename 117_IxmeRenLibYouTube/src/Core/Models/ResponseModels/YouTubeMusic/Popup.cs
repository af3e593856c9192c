/*
 * Maps the JSON popup key to a list of channel creation dialog renderers.
 */
#nullable disable

using System.Collections.Generic;

using Newtonsoft.Json;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

public class Popup
{
    [Newtonsoft.Json.JsonProperty("popup")]
    public List<ChannelCreationDialogRenderer> PopupActions { get; set; }
}
