/*
 * Exercises the RestSharp request helpers against a real HttpListener on a free loopback port. The
 * constructor starts the listener and a background Serve loop. Each test sets _status and _body
 * before sending, then reads _received, which records what the server saw: method, path with
 * query, two headers and the body. Serve writes _received before it answers, so the value is in
 * place once the awaited call returns. Dispose closes the listener, and closing it ends the loop.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using Newtonsoft.Json;
using RestSharp;
using Xunit;

namespace IxmeRen.Tests.Abstractions;

public class RestSharpRequestTests : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly string _baseUrl;
    private int _status = 200;
    private string _body = "";
    private string _received = "";

    public RestSharpRequestTests()
    {
        // Binding to port 0 lets the operating system choose a free port. The probe is stopped at
        // once so that the HttpListener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint) probe.LocalEndpoint).Port;
        probe.Stop();
        _baseUrl = $"http://127.0.0.1:{port}/";
        _listener.Prefixes.Add(_baseUrl);
        _listener.Start();
        // The serve loop runs in the background for the life of the test instance, and its task is
        // discarded.
        _ = Task.Run(Serve);
    }

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            // GetContextAsync throws once Dispose has closed the listener, and returning here ends
            // the loop quietly.
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }

            var request = context.Request;
            using (var reader = new StreamReader(request.InputStream))
            {
                // Builds one text block per request: method and path with query on the first line,
                // then the X-Test and Cookie headers (empty when absent), then the raw body. Tests
                // compare this block as a whole.
                _received = $"{request.HttpMethod} {request.Url!.PathAndQuery}\n"
                            + $"X-Test={request.Headers["X-Test"]}\nCookie={request.Headers["Cookie"]}\n"
                            + reader.ReadToEnd();
            }

            var bytes = Encoding.UTF8.GetBytes(_body);
            context.Response.StatusCode = _status;
            context.Response.ContentType = "application/json";
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
        }
    }

    public void Dispose() => _listener.Close();

    private class Item
    {
        /// <summary>
        /// The JsonProperty rename must be honoured in the request body, so Name is sent as
        /// item_name while Count keeps its own name.
        /// </summary>
        [JsonProperty("item_name")] public string Name { get; set; }
        public int Count { get; set; }
    }

    [Fact]
    public async Task BuiltRequest_SendsMethodUrlParametersHeadersCookieAndJsonBody()
    {
        var request = (_baseUrl + "items").RequestPrepare(Method.Post)
            .WithQueryParameters(new Dictionary<string, string> { { "page", "1" }, { "q", "a b" } })
            .WithHeaders(new Dictionary<string, string> { { "X-Test", "yes" } })
            .WithCookies(new Dictionary<string, string> { { "sid", "42" }, { "lang", "en" } }, "127.0.0.1")
            .WithJsonBody(new Item { Name = "x", Count = 2 });
        // A second call replaces the page rather than adding another one, as paging relies on.
        request.WithQueryParameters(new Dictionary<string, string> { { "page", "2" } });

        await request.ApiActionRaw();

        // The space in q is percent-encoded as %20. page=2 comes after q, so the replacement puts
        // the new value last rather than in the old position. The two cookies are joined with a
        // semicolon into one header.
        Assert.Equal("POST /items?q=a%20b&page=2\nX-Test=yes\nCookie=sid=42; lang=en\n{\"item_name\":\"x\",\"Count\":2}",
            _received);
    }

    [Fact]
    public void WithCookies_SkipsRequestToAnotherDomain()
    {
        // The cookie domain does not match the request host, so no Cookie parameter is added. A
        // request built from a Uri alone defaults to GET.
        var request = RestSharpRequest.RequestPrepare(new Uri("https://other.example/"))
            .WithCookies(new Dictionary<string, string> { { "sid", "42" } }, "bandcamp.com");

        Assert.DoesNotContain(request.Parameters, p => p.Name == "Cookie");
        Assert.Equal(Method.Get, request.Method);
    }

    [Fact]
    public async Task ApiActionAsync_DeserializesBody()
    {
        // The serve loop reads _body for every response, so setting it before the call is enough.
        _body = "{\"item_name\":\"song\",\"Count\":3}";

        var item = await RestSharpRequest.ApiActionAsync<Item>(new Uri(_baseUrl + "item"));

        Assert.Equal(("song", 3), (item.Name, item.Count));
        Assert.StartsWith("GET /item\n", _received);
    }

    [Fact]
    public async Task ErrorStatus_ApiActionAsyncThrowsWithStatus_ApiActionRawThrowsOnlyWhenServerCannotAnswer()
    {
        _status = 401;
        _body = "{\"error\":\"denied\"}";
        var request = RestSharpRequest.RequestPrepare(_baseUrl + "me");

        // A non-success status becomes a FailedHttpRequestException that carries both the status
        // code and the raw response body.
        var error = await Assert.ThrowsAsync<FailedHttpRequestException>(() => RestSharpRequest.ApiActionAsync<Item>(request));
        Assert.Equal(HttpStatusCode.Unauthorized, error.StatusCode);
        Assert.Equal(_body, error.ResponseContent);

        // The raw call hands a client error back for the caller to inspect...
        var response = await RestSharpRequest.ApiActionRaw(request);
        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);

        // ...but throws on 503, which the retry policies wait on.
        _status = 503;
        var unavailable = await Assert.ThrowsAsync<FailedHttpRequestException>(() => RestSharpRequest.ApiActionRaw(request));
        Assert.Equal(HttpStatusCode.ServiceUnavailable, unavailable.StatusCode);
    }
}
