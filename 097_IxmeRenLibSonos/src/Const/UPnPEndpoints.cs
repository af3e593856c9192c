/*
 * Builds speaker URLs by appending fixed control or description paths. Only the AV transport,
 * content directory and device description builders are public.
 */
namespace IxmeRen.Lib.Sonos.Const;

public class UPnPEndpoints
{
    private const string DeviceProperties = "/xml/DeviceProperties1.xml";
    private const string DevicePropertiesControl = "/DeviceProperties/Control";

    private const string ZoneGroupTopology = "/xml/ZoneGroupTopology1.xml";
    private const string ZoneGroupTopologyControl = "/ZoneGroupTopology/Control";

    private const string ContentDirectory = "/MediaServer/ContentDirectory/Control";

    private const string AvTransportControl = "/MediaRenderer/AVTransport/Control";

    public static string GetAvTransportEndpoint(string speakerUrl)
    {
        return speakerUrl + AvTransportControl;
    }

    public static string GetContentDirectoryEndpoint(string speakerUrl)
    {
        return speakerUrl + ContentDirectory;
    }

    public static string GetDeviceDescriptionEndpoint(string speakerAddress)
    {
        // Takes a bare host or IP with no scheme or port, and adds http and the fixed port 1400.
        return $"http://{speakerAddress}:1400/xml/device_description.xml";
    }
}
