using IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts;

/// <summary>
/// Body of subscription/subscribe: every channel id given is subscribed in one call.
/// </summary>
public class SubscribeArtistsContext : BaseContext
{
    [JsonProperty("channelIds")]
    public List<string> ChannelIds { get; }

    public SubscribeArtistsContext(IEnumerable<string> channelIds) : base(MusicClientName, MusicClientVersion)
    {
        ChannelIds = channelIds.ToList();
    }
}

/// <summary>
/// Body of subscription/unsubscribe for one channel.
/// </summary>
public class RemoveArtistContext : SubscribeArtistsContext
{
    public RemoveArtistContext(string channelId) : base(new[] { channelId })
    {
    }
}
