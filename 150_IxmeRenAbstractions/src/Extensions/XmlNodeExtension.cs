using System.Xml;

namespace IxmeRen.Abstractions.Extensions;

public static class XmlNodeExtension
{
    /// <summary>
    /// The attribute's value, or null when the node has no such attribute.
    /// </summary>
    public static string GetAttributeValueOrDefault(this XmlNode node, string attributeName)
        => node.Attributes?[attributeName]?.Value;

    /// <summary>
    /// The value of the node's "Value" attribute, where Ableton sets keep a setting's value.
    /// </summary>
    public static string GetValueAttributeValue(this XmlNode node)
        => node.GetAttributeValueOrDefault("Value");
}
