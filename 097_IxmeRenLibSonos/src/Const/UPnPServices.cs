/*
 * UPnP service type URNs sent as the SOAP action namespace with each request.
 */
namespace IxmeRen.Lib.Sonos.Const;

public static class UPnPServices
{
    public const string AvTransport = "urn:schemas-upnp-org:service:AVTransport:1";
    public const string ContentDirectory = "urn:schemas-upnp-org:service:ContentDirectory:1";
}
