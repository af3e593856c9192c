using IxmeRen.Abstractions.RestSharp;
using RestSharp;

namespace IxmeRen.AppEnvironment.Helper;

public static class VersionLoader
{
    private static string Url => UpdateServerAddress.FileUrl("version.txt");
    public static async Task<string> GetAvailableVersion()
    {
        var request = RestSharpRequest.RequestPrepare(Url);
        
        // Returns the raw response body as-is, without trimming, so any trailing newline is kept
        // when it is compared with the app version.
        return (await RestSharpRequest.ApiActionRaw(request, IxmeRenServerClient.Client)).Content;
    }
}
