/*
 * Finds speakers either by SSDP search on the local network or by a known address. Each found
 * device's description XML is fetched over HTTP and deserialized into a DeviceDescription. Its
 * Speaker gets a base URL built from the address the description came from, which UPnPEndpoints
 * later extends with control paths.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Sonos.Const;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using IxmeRen.Network.Utils;
using RestSharp;
using Rssdp;

namespace IxmeRen.Lib.Sonos.Helper;

public static class SonosSpeakerDiscoverer
{
    public static async Task<List<SonosSpeaker>> DiscoverSonosSpeakers()
    {
        var speakers = new List<SonosSpeaker>();
        var sonosDevices = await GetSonosDevices();

        foreach (var sonosDevice in sonosDevices)
        {
            // Descriptions are fetched one after another. An exception for any single device
            // propagates and ends the whole discovery.
            var description = await GetDeviceDescription(sonosDevice.DescriptionLocation);
            speakers.Add(description.Speaker);
        }

        return speakers;
    }

    public static async Task<SonosSpeaker> DiscoverSonosSpeakerByAddress(string speakerAddress)
    {
        var description = await GetDeviceDescription(
            new Uri(UPnPEndpoints.GetDeviceDescriptionEndpoint(speakerAddress)));

        return description.Speaker;
    }

    private static async Task<List<DiscoveredSsdpDevice>> GetSonosDevices()
    {
        var devices = await LocalNetworkUtils.DiscoverUPnPDevices("urn:schemas-upnp-org:device:ZonePlayer:1");

        // Keeps only responses whose X-RINCON-HOUSEHOLD header has a value starting with the
        // expected prefix; devices without the header are dropped.
        return devices
            .Where(player => player.ResponseHeaders.TryGetValues("X-RINCON-HOUSEHOLD", out var values) &&
                             values.Any(header => header.StartsWith("Sonos")))
            .ToList();
    }

    private static async Task<DeviceDescription> GetDeviceDescription(Uri uri)
    {
        var request = RestSharpRequest.RequestPrepare(uri, Method.Get);
        var response = await RestSharpRequest.ApiActionRaw(request);
        var description = XmlSerializer.Deserialize<DeviceDescription>(response.Content);
        // Authority keeps host and port, so a description served on port 1400 gives a base URL
        // ending in ":1400".
        description.Speaker.Url = "http://" + uri.Authority;

        return description;
    }
}
