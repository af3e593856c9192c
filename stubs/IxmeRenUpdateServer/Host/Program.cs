// Stand-in update server's command line: serves the given version, changes and installer files until Ctrl+C.
//   dotnet run --project stubs/IxmeRenUpdateServer/Host/IxmeRenUpdateServer.csproj -- --version FILE --changes FILE --installer FILE [--port 48732] [--host 127.0.0.1]
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using IxmeRen.UpdateServer;

var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
{
    ["--port"] = "48732",
    ["--host"] = "127.0.0.1",
};
for (var i = 0; i + 1 < args.Length; i += 2)
    options[args[i]] = args[i + 1];

if (!options.ContainsKey("--version") || !options.ContainsKey("--changes") || !options.ContainsKey("--installer"))
{
    Console.Error.WriteLine("Usage: --version FILE --changes FILE --installer FILE [--port 48732] [--host 127.0.0.1]");
    return 2;
}

var address = $"http://{options["--host"]}:{options["--port"]}/";
using var server = new UpdateServerStandIn(address, Path.GetFullPath(options["--version"]),
    Path.GetFullPath(options["--changes"]), Path.GetFullPath(options["--installer"]));
Console.WriteLine($"Serving version {File.ReadAllText(options["--version"])}, its changes and " +
                  $"{Path.GetFileName(options["--installer"])} under {address}files/. Start IxmeRen with " +
                  $"IXMEREN_UPDATE_SERVER={address}. Ctrl+C stops.");

using var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) =>
{
    e.Cancel = true;
    stop.Set();
};
stop.Wait();
return 0;
