/*
 * Holds the client's session state, the cookie string and the signed-in user, and exposes the two
 * endpoint groups built from them.
 */
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.HearthisAt.ApiEndpoints;
using IxmeRen.Lib.HearthisAt.ApiEndpoints.Base;
using IxmeRen.Lib.HearthisAt.Constants;
using IxmeRen.Lib.HearthisAt.Models;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Shared.Json;
using Method = RestSharp.Method;
using Cookie = System.Net.Cookie;

namespace IxmeRen.Lib.HearthisAt;

public partial class HearthisAtClient
{
    private string _cookies = string.Empty;
    private User _user;
    public PlaylistEndpoint Playlist { get; set; }
    public TrackEndpoint Tracks { get; set; }

    private void InitializeEndpoints()
    {
        // The endpoints receive the current string and user reference. Later changes to _cookies
        // reach them only if this method runs again.
        Playlist = new PlaylistEndpoint(_user, _cookies);
        Tracks = new TrackEndpoint(_user, _cookies);
    }
}
