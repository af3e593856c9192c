/*
 * Signs in to the media server and sets up the endpoint objects that all share the resulting
 * session. AuthorizationAsync lets the subclass set ApiRoot from the socket, then posts the
 * credentials to /Users/authenticatebyname. It stores the returned access token in DefaultHeaders
 * and builds the four endpoints around a single request helper from BuildRequestHelper. Subclasses
 * must assign DefaultHeaders before sign-in, because it is both sent with the request and written
 * to. The endpoint properties stay null until AuthorizationAsync completes.
 */
using System.Net;
using MediaBrowser.Model.Users;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Emby.Core.Endpoints;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Network.Utils;
using RestSharp;

namespace IxmeRen.Lib.Emby.Core;

public abstract class BaseApi
{
    protected const string Port = "8096";
    protected AuthenticationResult User;
    protected string ApiRoot;

    protected Dictionary<string, string> DefaultHeaders;
    
    public TrackEndpoint TrackEndpoint { get; protected set; } = null!;
    public AlbumEndpoint AlbumEndpoint { get; protected set; } = null!;
    public ArtistEndpoint ArtistEndpoint { get; protected set; } = null!;
    public PlaylistEndpoint PlaylistEndpoint { get; protected set; } = null!;
    
    protected abstract RequestHelperBase BuildRequestHelper();
    protected abstract void SetApiRoot(string socket);

    public async Task AuthorizationAsync(AuthorizationData? authorizationData)
    {
        if (authorizationData is null) throw new ArgumentNullException(nameof(authorizationData));

        SetApiRoot(authorizationData.Socket);
        
        var request = RestSharpRequest
            .RequestPrepare(ApiRoot + "/Users/authenticatebyname", Method.Post)
            .WithHeaders(DefaultHeaders)
            .WithJsonBody(authorizationData);
        
        try
        {
            User = await RestSharpRequest.ApiActionAsync<AuthenticationResult>(request);
        }
        catch (FailedHttpRequestException e)
        {
            // A 401 response becomes an AuthorizationException. Any other failed status is
            // rethrown unchanged.
            if (e.StatusCode == HttpStatusCode.Unauthorized)
                throw new AuthorizationException("Bad credentials", e);
            throw;
        }
            
        // The token is stored before BuildRequestHelper runs, so a helper built from these headers
        // sends it on every later call.
        DefaultHeaders["X-Emby-Token"] = User.AccessToken;
        
        var requestHelper = BuildRequestHelper();
        TrackEndpoint = new TrackEndpoint(requestHelper);
        // The album, artist and playlist endpoints reuse this one TrackEndpoint to load their
        // tracks.
        AlbumEndpoint = new AlbumEndpoint(requestHelper, TrackEndpoint);
        ArtistEndpoint = new ArtistEndpoint(requestHelper, TrackEndpoint);
        PlaylistEndpoint = new PlaylistEndpoint(requestHelper, TrackEndpoint);
    }

    public static string GetIp(string socket)
    {
        if (socket is null) throw new ArgumentNullException(nameof(socket));

        var hostAndPort = socket.Split(":", StringSplitOptions.RemoveEmptyEntries);
        string host, port;

        switch (hostAndPort.Length)
        {
            case 1:
                host = hostAndPort[0];
                port = Port;
                break;
            case 2:
                host = hostAndPort[0];
                port = hostAndPort[1];
                break;
            default:
                host = LocalNetworkUtils.GetLocalAddress();
                port = Port;
                break;
        }
        
        return "http://" + host + ":" + port;
    }
}
