using IxmeRen.Lib.YoutubeMusic.Constants;
using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of channel/get_channel_creation_form; the source says the channel is wanted for playlists.
/// </summary>
public class ChannelCreationContext : BaseContext
{
    [JsonProperty("source")]
    public string Source { get; } = ClientConstants.ChannelCreationSource;
}

/// <summary>
/// Body of channel/create_channel: the token from the creation form and the default channel name.
/// </summary>
public class CreateChannelContext : BaseContext
{
    [JsonProperty("channelCreationToken")]
    public string ChannelCreationToken { get; }

    [JsonProperty("givenName")]
    public string GivenName { get; } = ClientConstants.ChannelDefaultName;

    public CreateChannelContext(string channelCreationToken)
    {
        ChannelCreationToken = channelCreationToken;
    }
}
