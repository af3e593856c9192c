using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace IxmeRen.Abstractions;

/// <summary>
/// Turns XML into objects through the XML serialization attributes of their types.
/// </summary>
public static class XmlSerializer
{
    public static T Deserialize<T>(string xml)
    {
        using var reader = new StringReader(xml);
        return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
    }

    /// <summary>
    /// Reads the node as T when it is T's root element; a wrapping node (such as a SOAP Body) is
    /// read through its first child element.
    /// </summary>
    public static T Deserialize<T>(XmlNode node)
    {
        var rootName = typeof(T).GetCustomAttribute<XmlRootAttribute>()?.ElementName;
        if (string.IsNullOrEmpty(rootName))
        {
            rootName = typeof(T).Name;
        }

        var target = node;
        if (node.LocalName != rootName)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element)
                {
                    target = child;
                    break;
                }
            }
        }

        using var reader = new XmlNodeReader(target);
        return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
    }
}
