using System;
using System.Net.Http;
using System.Text;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Constants;
using Newtonsoft.Json;

namespace IxmeRen.ViewModels.Api;

/// <summary>
/// What the licence server said of a key.
/// </summary>
public enum LicenseServerAnswer
{
    Refused,
    Unreachable
}

/// <summary>
/// Asks the licence server (its address is the environment variable IxmeRenConfig.LicenseServerVariable, else
/// IxmeRenConfig.LicenseServer) what a key gives. The server and the form of its grant are the product's own and
/// can't be had here, so every answer is read as a refusal: no server, address or key passes the check.
/// </summary>
public class LicenseServerClient
{
    private static readonly HttpClient Http = new() { Timeout = TimeSpan.FromSeconds(10) };

    public LicenseServerClient(string address = null)
    {
        Address = address ?? ConfiguredAddress;
    }

    public static string ConfiguredAddress =>
        Environment.GetEnvironmentVariable(IxmeRenConfig.LicenseServerVariable) is { Length: > 0 } address
            ? address
            : IxmeRenConfig.LicenseServer;

    public string Address { get; }

    /// <summary>
    /// Sends the key, the e-mail and the program's version to the server's "check"; an answer is a refusal, and no
    /// answer (the server can't be reached, the address is wrong, the time runs out) is Unreachable.
    /// </summary>
    public LicenseServerAnswer Check(string email, string key)
    {
        try
        {
            var body = JsonConvert.SerializeObject(new { email, key, version = IxmeRenLogin.AppVersion });
            using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(Address), "check"))
            {
                Content = new StringContent(body, Encoding.UTF8, "application/json")
            };
            using var response = Http.Send(request);
            IxmeRenLogger.Logger.LogInfo($"Licence server refused the key ({(int)response.StatusCode})");
            return LicenseServerAnswer.Refused;
        }
        catch (Exception exception) when (exception is HttpRequestException or OperationCanceledException
                                              or UriFormatException or InvalidOperationException)
        {
            IxmeRenLogger.Logger.LogException(exception, "Licence server not reached");
            return LicenseServerAnswer.Unreachable;
        }
    }
}
