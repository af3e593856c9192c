/*
 * Starts an HttpListener on a free loopback port and, in a background loop, answers every request
 * with the same body until Dispose closes the listener. Tests pass Url to the code under test as
 * the page's address.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IxmeRen.Tests.Clients;

/// <summary>
/// Serves one fixed body on 127.0.0.1 for every request, for parsers whose entry takes a page's URL.
/// </summary>
internal sealed class LocalPage : IDisposable
{
    private readonly HttpListener _listener = new();

    public LocalPage(string body, string contentType = "text/html")
    {
        // Binding a TcpListener to port 0 gets a free port from the OS. The probe is stopped
        // before the HttpListener claims the same port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        Url = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(Url);
        _listener.Start();
        _ = Task.Run(async () =>
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Closing the listener makes GetContextAsync throw, and that ends the loop.
                try { context = await _listener.GetContextAsync(); }
                catch { return; }

                var bytes = Encoding.UTF8.GetBytes(body);
                // The charset suffix marks the body as UTF-8, the same encoding GetBytes used.
                context.Response.ContentType = contentType + "; charset=utf-8";
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        });
    }

    public string Url { get; }

    public void Dispose() => _listener.Close();
}
