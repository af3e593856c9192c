// Stand-in for IxmeRen's licence server, the product's own service, which can't be had here: a tiny HTTP server on
// this machine (127.0.0.1) that answers every request with a refusal (403, no licence). It always refuses: no key,
// e-mail or request gets a licence from it. IxmeRenLogin starts it when the licence server's address is the default one.
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.LicenseServer;

public static class LicenseServerStandIn
{
    private const string Refusal = "{\"license\":\"NoLicense\",\"message\":\"The licence key is not valid.\"}";

    private static readonly object Lock = new();
    private static HttpListener _listener;

    /// <summary>
    /// Listens on the address (such as "http://127.0.0.1:48731/") once per process; when another process already
    /// listens there, that one answers.
    /// </summary>
    public static void Start(string address)
    {
        lock (Lock)
        {
            if (_listener != null)
                return;

            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            try
            {
                listener.Start();
            }
            catch (HttpListenerException)
            {
                listener.Close();
                return;
            }

            _listener = listener;
            Task.Run(() => ServeAsync(listener));
        }
    }

    private static async Task ServeAsync(HttpListener listener)
    {
        var body = Encoding.UTF8.GetBytes(Refusal);
        while (listener.IsListening)
        {
            var context = await listener.GetContextAsync();
            try
            {
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = body.Length;
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
            catch (HttpListenerException)
            {
                // The caller went away before the answer; the next request is served.
            }
        }
    }
}
