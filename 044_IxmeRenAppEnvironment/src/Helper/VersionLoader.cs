using IxmeRen.Abstractions.RestSharp;
using RestSharp;

namespace IxmeRen.AppEnvironment.Helper;

public static class VersionLoader
{
    private static string Url => UpdateServerAddress.FileUrl("version.txt");
    public static async Task<string> GetAvailableVersion()
    {
        var request = RestSharpRequest.RequestPrepare(Url);
        
        // Returns the response body trimmed, so any trailing newline or whitespace is dropped
        // before it is compared with the app version.
        return (await RestSharpRequest.ApiActionRaw(request, IxmeRenServerClient.Client)).Content?.Trim();
    }
}
