using System.Xml;

namespace IxmeRen.Abstractions.Utils;

public static class XmlUtils
{
    /// <summary>
    /// Parses the text as an XML document; throws XmlException when it is not well formed.
    /// </summary>
    public static XmlDocument ParseFromString(string xml)
    {
        var document = new XmlDocument();
        document.LoadXml(xml);
        return document;
    }
}
