using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace IxmeRen.SOAP.Models;

/// <summary>
/// The SOAP Body element. Its one child is the value itself, written under the value type's own
/// element name and namespace (its XmlRoot), as a SOAP action expects.
/// </summary>
public class Body<T> : IXmlSerializable
{
    public T Value { get; set; }

    public XmlSchema GetSchema() => null;

    public void ReadXml(XmlReader reader)
    {
        var isEmpty = reader.IsEmptyElement;
        reader.ReadStartElement();
        if (isEmpty) return;

        reader.MoveToContent();
        if (reader.NodeType == XmlNodeType.Element)
        {
            Value = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        reader.MoveToContent();
        if (reader.NodeType == XmlNodeType.EndElement) reader.ReadEndElement();
    }

    public void WriteXml(XmlWriter writer)
    {
        if (Value == null) return;

        var namespaces = new XmlSerializerNamespaces();
        namespaces.Add(string.Empty, string.Empty);
        new XmlSerializer(typeof(T)).Serialize(writer, Value, namespaces);
    }
}
