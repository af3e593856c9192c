using System.Globalization;
using System.Xml.Linq;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Sonos.Models.UPnP;
using RestSharp;

namespace IxmeRen.Lib.Sonos.Helper;

/// <summary>
/// Builds the SOAP request of a UPnP action (UPnP 1.0, section 3.2.1): a POST to the service's
/// control URL with the SOAPAction header and the action's arguments, in their order, in the body.
/// </summary>
public static class RequestFactory
{
    private static readonly XNamespace Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
    private const string EncodingStyle = "http://schemas.xmlsoap.org/soap/encoding/";

    public static RestRequest CreateFor(string endpoint, SoapAction action, IEnumerable<UPnPArgument> arguments)
    {
        return endpoint.RequestPrepare(Method.Post)
            .AddHeader(SoapAction.HeaderName, action.HeaderValue)
            .AddStringBody(CreateBody(action, arguments), "text/xml");
    }

    /// <summary>
    /// A null argument is sent empty; other values as their invariant text.
    /// </summary>
    public static string CreateBody(SoapAction action, IEnumerable<UPnPArgument> arguments)
    {
        XNamespace service = action.ActionNamespace;

        var envelope = new XElement(Envelope + "Envelope",
            new XAttribute(XNamespace.Xmlns + "s", Envelope),
            new XAttribute(Envelope + "encodingStyle", EncodingStyle),
            new XElement(Envelope + "Body",
                new XElement(service + action.Action,
                    new XAttribute(XNamespace.Xmlns + "u", service),
                    arguments.Select(x => new XElement(x.Name, Convert.ToString(x.Value, CultureInfo.InvariantCulture) ?? string.Empty)))));

        return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + envelope.ToString(SaveOptions.DisableFormatting);
    }
}
