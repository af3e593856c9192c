/*
 * One shared RestClient, created once in the static constructor with a fixed browser user agent,
 * sends every request that the client and the parser make.
 */
using RestSharp;
using System.Net.Http.Headers;

namespace IxmeRen.Lib.TuneFind;

internal static class WebClients
{
    internal static readonly RestClient Client;
    private const string UserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:109.0) Gecko/20100101 Firefox/109.0";

    static WebClients()
    {
        Client = new RestClient(new RestClientOptions { UserAgent = UserAgent });
    }
}
