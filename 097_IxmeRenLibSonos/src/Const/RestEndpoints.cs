/*
 * Base, login and OAuth addresses of the remote web API, as string constants.
 */
namespace IxmeRen.Lib.Sonos.Const;

public static class RestEndpoints
{
    public const string ApiBase = "https://api.sonos.com";
    public const string LogIn = "https://api.sonos.com/login/v3";
    public const string OAuth = "https://api.sonos.com/login/v3/oauth";
}
