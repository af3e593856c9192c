// Stand-in for IxmeRen's update server, the product's own service, which can't be had here: a tiny HTTP server that
// serves, under "files/", the three files it is given at its start, as 044_IxmeRenAppEnvironment and the Updater read
// them: the available version (version.txt, plain text, trimmed and compared with the program's version), the list of
// changes (version_changes.json, [{"Version": "...", "Changes": ["...", ...]}, ...]) and the installer (under its own
// file name, which the Updater asks for: IxmeRenSetup.exe, IxmeRen.dmg or IxmeRen.tar.gz). Anything else is 404. The
// command line in Host/ starts it (README, "Stand-ins"); the tests start it in their process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace IxmeRen.UpdateServer;

public sealed class UpdateServerStandIn : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Dictionary<string, string> _files;

    /// <summary>
    /// Serves the files on the address (such as "http://127.0.0.1:48732/") until disposed; they are read at each
    /// request.
    /// </summary>
    public UpdateServerStandIn(string address, string versionFile, string changesFile, string installerFile)
    {
        _files = new Dictionary<string, string>(StringComparer.Ordinal)
        {
            ["/files/version.txt"] = versionFile,
            ["/files/version_changes.json"] = changesFile,
            ["/files/" + Path.GetFileName(installerFile)] = installerFile
        };
        _listener.Prefixes.Add(address);
        _listener.Start();
        Task.Run(ServeAsync);
    }

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
            {
                return;
            }

            try
            {
                var response = context.Response;
                if (_files.TryGetValue(context.Request.Url!.AbsolutePath, out var path) && File.Exists(path))
                {
                    var body = await File.ReadAllBytesAsync(path);
                    response.ContentType = path.EndsWith(".json") ? "application/json" :
                        path.EndsWith(".txt") ? "text/plain" : "application/octet-stream";
                    response.ContentLength64 = body.Length;
                    await response.OutputStream.WriteAsync(body);
                }
                else
                {
                    response.StatusCode = (int)HttpStatusCode.NotFound;
                }

                response.Close();
            }
            catch (HttpListenerException)
            {
                // The caller went away before the answer; the next request is served.
            }
        }
    }

    public void Dispose() => _listener.Close();
}
