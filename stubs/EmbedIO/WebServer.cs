// Stand-in for the EmbedIO package (Unosquare), which no registry here serves: a small HTTP
// server over System.Net.HttpListener that hands each request to its Web API module.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Unosquare.Labs.EmbedIO.Modules;

namespace Unosquare.Labs.EmbedIO;

public class WebServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly List<WebApiModule> _modules = new();

    public WebServer(string urlPrefix)
    {
        _listener.Prefixes.Add(urlPrefix);
    }

    public static WebServer Create(string urlPrefix) => new(urlPrefix);

    public void RegisterModule(WebApiModule module) => _modules.Add(module);

    public T Module<T>() where T : WebApiModule => _modules.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Starts listening at once (before the first await) and answers requests until the token is
    /// cancelled; then the listener is closed.
    /// </summary>
    public async Task RunAsync(CancellationToken ct = default)
    {
        _listener.Start();
        await using var registration = ct.Register(() => _listener.Stop());

        try
        {
            while (!ct.IsCancellationRequested)
            {
                var context = await _listener.GetContextAsync().ConfigureAwait(false);
                _ = HandleAsync(context);
            }
        }
        catch (Exception e) when (e is HttpListenerException or ObjectDisposedException && ct.IsCancellationRequested)
        {
            // Stopped by the token.
        }
        finally
        {
            _listener.Close();
        }
    }

    private async Task HandleAsync(HttpListenerContext listenerContext)
    {
        var context = new HttpListenerContextAdapter(listenerContext);
        try
        {
            var handled = false;
            foreach (var module in _modules)
            {
                if (await module.HandleRequestAsync(context).ConfigureAwait(false))
                {
                    handled = true;
                    break;
                }
            }

            if (!handled) context.StatusCode = (int)HttpStatusCode.NotFound;
        }
        catch (Exception)
        {
            context.StatusCode = (int)HttpStatusCode.InternalServerError;
        }
        finally
        {
            try
            {
                context.Close();
            }
            catch (Exception)
            {
                // The listener was stopped while this answer was being written.
            }
        }
    }

    public void Dispose() => _listener.Close();
}
