/*
 * XML namespace URIs for item metadata. XElementExtensions joins the first two with element names
 * to read the title, creator and album art.
 */
namespace IxmeRen.Lib.Sonos.Const;

public static class SonosNamespaces
{
    public const string UpnpMetadataNamespace = "urn:schemas-upnp-org:metadata-1-0/upnp/";
    public const string PurlDcNamespace = "http://purl.org/dc/elements/1.1/";
    public const string RinConnetWorksNamespace = "urn:schemas-rinconnetworks-com:metadata-1-0/";
}
