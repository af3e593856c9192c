// Stand-in for the EmbedIO package (Unosquare), which no registry here serves: writing an HTML
// answer to a request.
using System;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Unosquare.Labs.EmbedIO;

public static class HttpContextExtensions
{
    /// <summary>
    /// Writes the page as UTF-8 with the given status; compressed with gzip when asked and the
    /// client accepts it. Returns true once the answer is written.
    /// </summary>
    public static async Task<bool> HtmlResponseAsync(this IHttpContext context, string htmlContent,
        HttpStatusCode statusCode = HttpStatusCode.OK, bool useGzip = true, CancellationToken ct = default)
    {
        var bytes = Encoding.UTF8.GetBytes(htmlContent ?? string.Empty);

        context.Response.StatusCode = (int)statusCode;
        context.Response.ContentType = "text/html; charset=utf-8";

        var acceptsGzip = (context.Request.Headers["Accept-Encoding"] ?? string.Empty)
            .Contains("gzip", StringComparison.OrdinalIgnoreCase);

        if (useGzip && acceptsGzip)
        {
            context.Response.Headers[HttpResponseHeader.ContentEncoding] = "gzip";
            await using var gzip = new GZipStream(context.Response.OutputStream, CompressionLevel.Fastest, true);
            await gzip.WriteAsync(bytes, ct).ConfigureAwait(false);
        }
        else
        {
            await context.Response.OutputStream.WriteAsync(bytes, ct).ConfigureAwait(false);
        }

        return true;
    }
}
