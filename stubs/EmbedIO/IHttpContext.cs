// Stand-in for the EmbedIO package (Unosquare), which no registry here serves: one request and
// its response, over System.Net.HttpListener.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;

namespace Unosquare.Labs.EmbedIO;

public interface IHttpContext
{
    IHttpRequest Request { get; }

    IHttpResponse Response { get; }
}

public interface IHttpRequest
{
    string HttpMethod { get; }

    Uri Url { get; }

    NameValueCollection QueryString { get; }

    NameValueCollection Headers { get; }
}

public interface IHttpResponse
{
    int StatusCode { get; set; }

    string ContentType { get; set; }

    WebHeaderCollection Headers { get; }

    Stream OutputStream { get; }
}

internal sealed class HttpListenerContextAdapter : IHttpContext, IHttpRequest, IHttpResponse
{
    private readonly HttpListenerContext _context;

    public HttpListenerContextAdapter(HttpListenerContext context)
    {
        _context = context;
    }

    public IHttpRequest Request => this;

    public IHttpResponse Response => this;

    public string HttpMethod => _context.Request.HttpMethod;

    public Uri Url => _context.Request.Url;

    public NameValueCollection QueryString => _context.Request.QueryString;

    NameValueCollection IHttpRequest.Headers => _context.Request.Headers;

    public int StatusCode
    {
        get => _context.Response.StatusCode;
        set => _context.Response.StatusCode = value;
    }

    public string ContentType
    {
        get => _context.Response.ContentType;
        set => _context.Response.ContentType = value;
    }

    WebHeaderCollection IHttpResponse.Headers => _context.Response.Headers;

    public Stream OutputStream => _context.Response.OutputStream;

    public void Close() => _context.Response.Close();
}
