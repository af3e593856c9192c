// Stand-in mail server's command line: keeps the letters it receives in the folder until Ctrl+C.
//   dotnet run --project stubs/IxmeRenMailServer/Host/IxmeRenMailServer.csproj -- --folder DIR [--port 2525]
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using IxmeRen.MailServer;

var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["--port"] = "2525" };
for (var i = 0; i + 1 < args.Length; i += 2)
    options[args[i]] = args[i + 1];

if (!options.ContainsKey("--folder"))
{
    Console.Error.WriteLine("Usage: --folder DIR [--port 2525]");
    return 2;
}

using var server = new MailServerStandIn(IPAddress.Loopback, int.Parse(options["--port"]), options["--folder"]);
Console.WriteLine($"Receiving letters on localhost:{server.Port} into {options["--folder"]}. Ctrl+C stops.");

using var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) =>
{
    e.Cancel = true;
    stop.Set();
};
stop.Wait();
return 0;
