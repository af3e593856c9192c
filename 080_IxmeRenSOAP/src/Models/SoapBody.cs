using System.Xml.Serialization;
using IxmeRen.SOAP.Const;

namespace IxmeRen.SOAP.Models;

[XmlRoot(ElementName = TagNames.Envelope, Namespace = SoapNamespaces.SoapEnvelope)]
public class SoapBody<T>
{
    /// <summary>
    /// Parameterless constructor lets XmlSerializer build the type; it registers the "s" prefix for
    /// the envelope namespace.
    /// </summary>
    private SoapBody()
    {
        Namespaces.Add("s", SoapNamespaces.SoapEnvelope);
    }

    public SoapBody(T body) : this()
    {
        Body = new Body<T> { Value = body };
    }

    /// <summary>
    /// Has a public setter so XmlSerializer writes it; defaults to the SOAP encoding style.
    /// </summary>
    [XmlAttribute("encodingStyle")]
    public string EncodingStyle { get; set; } = "http://schemas.xmlsoap.org/soap/encoding/";

    [XmlNamespaceDeclarations]
    public XmlSerializerNamespaces Namespaces = new XmlSerializerNamespaces();

    public Body<T> Body { get; set; }
}
