/*
 * Serves a map of paths to bodies on a free loopback port and records every request, body
 * included, in Requests. Serve runs as a background task: it records the request, looks up the
 * URL's path without its query, and answers 200 with the body, or 404 with an empty body. Dispose
 * closes the listener, which ends Serve.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IxmeRen.Tests.Clients;

/// <summary>
/// Serves fixed pages on 127.0.0.1 (path without query -> body) and keeps the requests it got.
/// </summary>
public sealed class LocalPages : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Dictionary<string, string> _pages;

    /// <summary>
    /// One recorded request: the full URL including its query, the HTTP method, the headers and the
    /// body read as text.
    /// </summary>
    public record Request(Uri Url, string Method, System.Collections.Specialized.NameValueCollection Headers, string Body);

    public List<Request> Requests { get; } = new();
    public string BaseUrl { get; }

    public LocalPages(Dictionary<string, string> pages)
    {
        _pages = pages;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUrl = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(BaseUrl + "/");
        _listener.Start();
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }

            using (var reader = new StreamReader(context.Request.InputStream))
            {
                var request = new Request(context.Request.Url!, context.Request.HttpMethod, context.Request.Headers, await reader.ReadToEndAsync());
                // Serve adds to Requests from its background task while tests read it, so each add
                // takes a lock on the list.
                lock (Requests) Requests.Add(request);
            }
            // The lookup uses AbsolutePath, so a query string doesn't change which page is served.
            // For example, /r/x/top.json?t=Month finds the /r/x/top.json entry.
            var found = _pages.TryGetValue(context.Request.Url!.AbsolutePath, out var body);
            var bytes = Encoding.UTF8.GetBytes(body ?? "");
            context.Response.StatusCode = found ? 200 : 404;
            // A body that starts with '<' after leading whitespace is sent as HTML. Any other
            // body, and a missing page, is sent as JSON, because the null check compares to true.
            context.Response.ContentType = body?.TrimStart().StartsWith('<') == true ? "text/html; charset=utf-8" : "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();
}
