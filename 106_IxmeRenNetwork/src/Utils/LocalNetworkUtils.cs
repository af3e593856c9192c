/*
 * Provides local-network helpers: finding this machine's outbound IPv4 address, listing the IPv4
 * addresses of physical multicast-capable interfaces, and running an SSDP search for a UPnP URN on
 * each of those interfaces at once. DiscoverUPnPDevices builds one SSDP locator per address
 * returned by GetMulticastInterfaceAddress, waits for all searches through TasksHandler, disposes
 * the locators and merges their device lists.
 */
using System.Net;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Tasks;
using Rssdp;
using Rssdp.Infrastructure;

namespace IxmeRen.Network.Utils;

public static class LocalNetworkUtils
{
    /// <summary>
    /// The protocol type to use for the socket connection.
    /// </summary>
    private const System.Net.Sockets.ProtocolType ProtocolType = System.Net.Sockets.ProtocolType.IP;
    
    /// <summary>
    /// The DNS server to use for the socket connection.
    /// </summary>
    private const string Dns = "8.8.8.8";
    
    /// <summary>
    /// The port to use for the socket connection.
    /// </summary>
    private const int Port = 65530;

    /// <summary>
    /// Get the local IP address of the current device.
    /// </summary>
    /// <returns>Local IP address</returns>
    public static string GetLocalAddress()
    {
        // A UDP socket is used because calling Connect on it sends no packets; it only makes the
        // OS choose a route and a local address for the target.
        using var socket = new System.Net.Sockets.Socket(
            System.Net.Sockets.AddressFamily.InterNetwork, 
            System.Net.Sockets.SocketType.Dgram, 
            ProtocolType);
        
        socket.Connect(Dns, Port);
        
        // LocalEndPoint is the address of the interface that would carry traffic to the DNS
        // address, which makes it the primary outbound address.
        var endPoint = (IPEndPoint)socket.LocalEndPoint;
        
        return endPoint.Address.ToString();
    }
    
    public static List<IPAddress> GetMulticastInterfaceAddress()
    {
        var addresses = new List<IPAddress>();
        
        foreach (var networkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
        {
            // Keeps interfaces that are up, not loopback and multicast-capable, and drops virtual,
            // VM, VPN and tunnel adapters by their description text; the description checks are
            // case-sensitive, while the vEthernet name check is not.
            if (networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up &&
                networkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                networkInterface.SupportsMulticast &&
                !networkInterface.Description.Contains("Virtual") &&
                !networkInterface.Description.Contains("VMware") &&
                !networkInterface.Description.Contains("Hyper-V") &&
                !networkInterface.Description.Contains("VPN") &&
                !networkInterface.Description.Contains("Tunnel") &&
                !networkInterface.Name.Contains("vEthernet", StringComparison.OrdinalIgnoreCase))
            {
                var ipInterfaceProperties = networkInterface.GetIPProperties();
                
                // Only the first IPv4 address of each interface is taken, so interfaces that have
                // only IPv6 addresses are skipped.
                var unicastAddress = ipInterfaceProperties.UnicastAddresses
                    .FirstOrDefault(x => x.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                
                if (unicastAddress != null)
                {
                    addresses.Add(unicastAddress.Address);
                }
            }
        }
        
        return addresses;
    }
    
    public static async Task<List<DiscoveredSsdpDevice>> DiscoverUPnPDevices(string urn)
    {
        // Exceptions reported by TasksHandler go to the shared logger with an empty message.
        var tasksHandler = new TasksHandler(e =>
        {
            IxmeRenLogger.Logger.LogException(e, "");
        });
        
        var multicastInterfaceAddresses = GetMulticastInterfaceAddress();

        var locators = new List<SsdpDeviceLocator>();
        
        // When no suitable interface is found, a single default locator is used so that the search
        // still runs.
        if (multicastInterfaceAddresses.Count == 0)
        {
            locators.Add(new SsdpDeviceLocator());
        }
        else
        {
            locators.AddRange(multicastInterfaceAddresses.Select(ip => new SsdpDeviceLocator(new SsdpCommunicationsServer(new SocketFactory(ip.ToString())))));
        }
        
        // All searches start at once, one per locator.
        var tasks = locators
            .Select(locator => locator.SearchAsync(urn))
            .ToList();
        
        var results = await tasksHandler.HandleTasks(tasks);
        
        // The locators are disposed only after every search has finished.
        foreach (var locator in locators)
        {
            locator.Dispose();
        }
        
        // Flattens the per-locator lists; a device that answers on several interfaces can appear
        // more than once.
        return results.SelectMany(x => x).ToList().ToList();
    }
}
