using System.Xml;

namespace IxmeRen.Abstractions.Extensions;

/// <summary>
/// Attribute reading on <see cref="XmlNode"/>s of the DJ library files (Rekordbox, Ableton).
/// </summary>
public static class XmlNodeExtension
{
    private const string ValueAttribute = "Value";

    /// <summary>
    /// The value of the node's attribute, or null when the node has no such attribute.
    /// </summary>
    public static string? GetAttributeValueOrDefault(this XmlNode node, string attributeName)
    {
        return node.Attributes?[attributeName]?.Value;
    }

    /// <summary>
    /// The node's "Value" attribute, where Ableton keeps the value of a setting.
    /// </summary>
    public static string? GetValueAttributeValue(this XmlNode node)
    {
        return node.GetAttributeValueOrDefault(ValueAttribute);
    }
}
