using IxmeRen.Lib.YouTube.Core.Models.RequestModels.Shared.Context.Base;
using IxmeRen.Lib.YoutubeMusic.Constants;
using Newtonsoft.Json;

namespace IxmeRen.Lib.YoutubeMusic.Models.RequestModels.Contexts.Base;

/// <summary>
/// Body of every request: the "context" object that names the calling client. The parameterless
/// form names the plain web client (account and channel calls); the music calls name WEB_REMIX.
/// Derived contexts add the fields of their own endpoint.
/// </summary>
public class BaseContext
{
    protected const string MusicClientName = "WEB_REMIX";
    protected const string MusicClientVersion = "1.20230731.00.00";

    [JsonProperty("context")]
    public RequestContext Context { get; }

    public BaseContext() : this(ClientConstants.clientName, ClientConstants.clientVersion)
    {
    }

    public BaseContext(string clientName, string clientVersion)
    {
        Context = new RequestContext(new RequestClient
        {
            ClientName = clientName,
            ClientVersion = clientVersion,
            OriginalUrl = TextConstants.Domain
        });
    }
}

public class RequestContext
{
    [JsonProperty("client")]
    public RequestClient Client { get; }

    public RequestContext(RequestClient client)
    {
        Client = client;
    }
}

/// <summary>
/// The client description, with the fixed app info the site sends beside it.
/// </summary>
public class RequestClient : ClientBase
{
    [JsonProperty("mainAppWebInfo")]
    public AppInfoBase MainAppWebInfo { get; } = new();
}
