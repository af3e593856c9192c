// Stand-in for the Rssdp package, which no registry here serves: the UDP socket that SSDP
// searches go out on and their answers come back to.
using System;
using System.Net;
using System.Net.Sockets;

namespace Rssdp.Infrastructure;

public interface ISocketFactory
{
    UdpClient CreateUdpSocket();
}

/// <summary>
/// Binds each socket to the given local address (any address when none is given), on a port the
/// system picks.
/// </summary>
public class SocketFactory : ISocketFactory
{
    private readonly IPAddress _localAddress;

    public SocketFactory(string ipAddress)
    {
        _localAddress = string.IsNullOrEmpty(ipAddress) ? IPAddress.Any : IPAddress.Parse(ipAddress);
    }

    public UdpClient CreateUdpSocket()
    {
        var client = new UdpClient(new IPEndPoint(_localAddress, 0));
        client.Client.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 4);
        return client;
    }
}

public interface ISsdpCommunicationsServer : IDisposable
{
    UdpClient Socket { get; }
}

public class SsdpCommunicationsServer : ISsdpCommunicationsServer
{
    private readonly ISocketFactory _socketFactory;
    private UdpClient _socket;

    public SsdpCommunicationsServer(ISocketFactory socketFactory)
    {
        _socketFactory = socketFactory;
    }

    public UdpClient Socket => _socket ??= _socketFactory.CreateUdpSocket();

    public void Dispose() => _socket?.Dispose();
}
