// Stand-in for the Rssdp package, which no registry here serves: sends an SSDP M-SEARCH to the
// multicast group 239.255.255.250:1900 and reads the devices' unicast answers over UDP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Rssdp.Infrastructure;

namespace Rssdp;

/// <summary>
/// A device that answered a search: where its description is, and the headers it answered with.
/// </summary>
public class DiscoveredSsdpDevice
{
    public Uri DescriptionLocation { get; set; }

    public string NotificationType { get; set; }

    public string Usn { get; set; }

    public HttpResponseHeaders ResponseHeaders { get; set; }
}

public class SsdpDeviceLocator : IDisposable
{
    private static readonly IPEndPoint MulticastEndPoint = new(IPAddress.Parse("239.255.255.250"), 1900);

    /// <summary>
    /// Devices answer within MX seconds; the search listens one second longer.
    /// </summary>
    private const int MaxWaitSeconds = 3;

    private readonly ISsdpCommunicationsServer _server;

    public SsdpDeviceLocator() : this(new SsdpCommunicationsServer(new SocketFactory(null)))
    {
    }

    public SsdpDeviceLocator(ISsdpCommunicationsServer communicationsServer)
    {
        _server = communicationsServer;
    }

    /// <summary>
    /// Searches for devices of the given type (or "ssdp:all"), one entry per answering USN.
    /// </summary>
    public async Task<IEnumerable<DiscoveredSsdpDevice>> SearchAsync(string searchTarget)
    {
        var message = "M-SEARCH * HTTP/1.1\r\n" +
                      $"HOST: {MulticastEndPoint}\r\n" +
                      "MAN: \"ssdp:discover\"\r\n" +
                      $"MX: {MaxWaitSeconds}\r\n" +
                      $"ST: {searchTarget}\r\n\r\n";
        var bytes = Encoding.ASCII.GetBytes(message);
        var socket = _server.Socket;

        await socket.SendAsync(bytes, bytes.Length, MulticastEndPoint).ConfigureAwait(false);

        var devices = new Dictionary<string, DiscoveredSsdpDevice>();
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(MaxWaitSeconds + 1));

        while (!timeout.IsCancellationRequested)
        {
            UdpReceiveResult received;
            try
            {
                received = await socket.ReceiveAsync(timeout.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                break;
            }

            var device = Parse(Encoding.UTF8.GetString(received.Buffer));
            if (device == null) continue;

            if (searchTarget != "ssdp:all" &&
                !string.Equals(device.NotificationType, searchTarget, StringComparison.OrdinalIgnoreCase))
                continue;

            devices[device.Usn ?? device.DescriptionLocation.ToString()] = device;
        }

        return devices.Values.ToList();
    }

    /// <summary>
    /// Reads an "HTTP/1.1 200 OK" answer; anything else, or one without a LOCATION, gives null.
    /// </summary>
    internal static DiscoveredSsdpDevice Parse(string response)
    {
        var lines = response.Split("\r\n");
        if (lines.Length == 0 || !lines[0].StartsWith("HTTP/", StringComparison.OrdinalIgnoreCase) ||
            !lines[0].Contains(" 200"))
            return null;

        var headers = new HttpResponseMessage().Headers;
        foreach (var line in lines.Skip(1))
        {
            var colon = line.IndexOf(':');
            if (colon <= 0) continue;
            headers.TryAddWithoutValidation(line[..colon].Trim(), line[(colon + 1)..].Trim());
        }

        string Header(string name) => headers.TryGetValues(name, out var values) ? values.FirstOrDefault() : null;

        if (!Uri.TryCreate(Header("LOCATION"), UriKind.Absolute, out var location)) return null;

        return new DiscoveredSsdpDevice
        {
            DescriptionLocation = location,
            NotificationType = Header("ST"),
            Usn = Header("USN"),
            ResponseHeaders = headers
        };
    }

    public void Dispose() => _server.Dispose();
}
