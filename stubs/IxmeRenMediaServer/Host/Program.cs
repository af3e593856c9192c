// Stand-in media server's command line: reads the library and serves it until Ctrl+C.
//   dotnet run --project stubs/IxmeRenMediaServer/Host/IxmeRenMediaServer.csproj -- --user U --password P --library FOLDER_OR_JSON [--port 8096] [--host +]
using System;
using System.Threading;
using IxmeRen.MediaServer;

var options = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
{
    ["--port"] = "8096",
    ["--host"] = "+",
};
for (var i = 0; i + 1 < args.Length; i += 2)
    options[args[i]] = args[i + 1];

if (!options.ContainsKey("--user") || !options.ContainsKey("--password") || !options.ContainsKey("--library"))
{
    Console.Error.WriteLine("Usage: --user NAME --password PASSWORD --library FOLDER_OR_JSON [--port 8096] [--host +]");
    return 2;
}

var library = MediaLibrary.Load(options["--library"]);
using var server = new MediaServerStandIn($"http://{options["--host"]}:{options["--port"]}/", options["--user"],
    options["--password"], library);
Console.WriteLine($"Serving {library.TrackCount} tracks on port {options["--port"]} (Jellyfin at /, Emby at /emby) " +
                  $"for the user {options["--user"]}. In IxmeRen, type this machine's address and the port, " +
                  $"such as 127.0.0.1:{options["--port"]}. Ctrl+C stops.");

using var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) =>
{
    e.Cancel = true;
    stop.Set();
};
stop.Wait();
return 0;
