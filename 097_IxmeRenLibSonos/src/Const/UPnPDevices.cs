/*
 * UPnP device type URNs. ZonePlayer equals the search target that discovery passes as a literal.
 */
namespace IxmeRen.Lib.Sonos.Const;

public static class UPnPDevices
{
    public const string ZonePlayer = "urn:schemas-upnp-org:device:ZonePlayer:1";
    public const string SonosSpeaker = "urn:schemas-upnp-org:device-1-0";
}
