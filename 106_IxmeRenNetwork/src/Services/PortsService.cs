/*
 * Picks the first candidate port that no active TCP listener on the local machine is using,
 * checking candidates in the order given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace IxmeRen.Network.Services;

public static class PortsService
{
    public static bool CheckAvailableServerPort(int port)
    {
        IPEndPoint[] listeners = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
        return listeners.All(x => x.Port != port);
    }
    
    public static int GetAvailablePort(IEnumerable<int> ports)
    {
        // Throws InvalidOperationException if the sequence is empty or every candidate port is
        // taken.
        return ports.First(CheckAvailableServerPort);
    }
}
