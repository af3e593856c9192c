/*
 * Reads common fields from a browse result element. The id comes from the unqualified "id"
 * attribute. Title and creator are read from Dublin Core child elements, and album art from the
 * UPnP albumArtURI element.
 */
using System.Xml.Linq;
using IxmeRen.Lib.Sonos.Const;
using IxmeRen.Xml.Extensions;

namespace IxmeRen.Lib.Sonos.Extensions;

internal static class XElementExtensions
{
    /// <summary>
    /// XNamespace plus a local name forms the qualified XName. The OrDefault helpers decide what a
    /// missing element or attribute yields.
    /// </summary>
    private static readonly XNamespace DublinCoreNamespace = SonosNamespaces.PurlDcNamespace;
    private static readonly XNamespace UpnpNamespace = SonosNamespaces.UpnpMetadataNamespace;

    public static string GetId(this XElement element)
    {
        return element.GetAttributeValueOrDefault("id");
    }

    public static string GetTitle(this XElement element)
    {
        return element.GetValueOrDefault(DublinCoreNamespace + "title");
    }

    public static string GetCreator(this XElement element)
    {
        return element.GetValueOrDefault(DublinCoreNamespace + "creator");
    }

    public static string GetAlbumArt(this XElement element)
    {
        return element.GetValueOrDefault(UpnpNamespace + "albumArtURI");
    }
}
