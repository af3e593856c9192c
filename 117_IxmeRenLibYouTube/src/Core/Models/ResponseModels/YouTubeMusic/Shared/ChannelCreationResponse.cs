#nullable disable

using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic.Shared;

/// <summary>
/// Reply of channel/get_channel_creation_form. ChannelCreation is absent when the account already
/// has a channel.
/// </summary>
public class ChannelCreationResponse
{
    [Newtonsoft.Json.JsonProperty("channelCreation")]
    public ChannelCreation ChannelCreation { get; set; }
}

public class ChannelCreation
{
    [Newtonsoft.Json.JsonProperty("channelCreationForm")]
    public ChannelCreationForm ChannelCreationForm { get; set; }
}

/// <summary>
/// The form's buttons; the one with a service endpoint carries the creation token.
/// </summary>
public class ChannelCreationForm
{
    // ReSharper disable once InconsistentNaming
    [Newtonsoft.Json.JsonProperty("buttons")]
    public List<ChannelCreationButton> buttons { get; set; }
}

public class ChannelCreationButton
{
    [Newtonsoft.Json.JsonProperty("buttonRenderer")]
    public ChannelCreationButtonRenderer ButtonRenderer { get; set; }
}

public class ChannelCreationButtonRenderer
{
    [Newtonsoft.Json.JsonProperty("serviceEndpoint")]
    public ServiceEndpoint ServiceEndpoint { get; set; }
}
