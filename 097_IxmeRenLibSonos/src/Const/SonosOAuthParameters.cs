/*
 * Fixed parameters for the OAuth authorization request: client credentials, response type "code"
 * and the requested scope.
 */
namespace IxmeRen.Lib.Sonos.Const;

public static class SonosOAuthParameters
{
    public const string ClientId = "YOUR_CLIENT_ID";
    public const string ClientSecret = "YOUR_CLIENT_SECRET";
    public const string ResponseType = "code";
    public const string Scope = "playback-control-all";
}
