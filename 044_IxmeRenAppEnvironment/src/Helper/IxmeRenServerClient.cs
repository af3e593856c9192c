/*
 * Exposes a single shared RestSharp client, built once through the static property initializer.
 */
using System.Net.Http;
using RestSharp;

namespace IxmeRen.AppEnvironment.Helper;

public static class IxmeRenServerClient
{
    private static RestClient CreateClient()
    {
        return new RestClient(new RestClientOptions{ConfigureMessageHandler = handler =>
        {
            // Only an HttpClientHandler gets TLS 1.2 pinned; any other handler type passes through
            // unchanged.
            if (handler is HttpClientHandler h) h.SslProtocols = System.Security.Authentication.SslProtocols.Tls12;
            return handler;
        }});
    }
    
    public static RestClient Client { get; } = CreateClient();
}
