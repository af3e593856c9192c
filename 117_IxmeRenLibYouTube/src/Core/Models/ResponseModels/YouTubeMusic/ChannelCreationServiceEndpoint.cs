#nullable disable

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic;

/// <summary>
/// Carries the token that channel/create_channel needs.
/// </summary>
public class ChannelCreationServiceEndpoint
{
    [Newtonsoft.Json.JsonProperty("channelCreationToken")]
    public string ChannelCreationToken { get; set; }
}
