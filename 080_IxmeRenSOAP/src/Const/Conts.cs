/*
 * Holds the SOAP envelope namespace URI and the element names used when mapping envelopes.
 */
namespace IxmeRen.SOAP.Const;

public static class SoapNamespaces
{
    public const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
}

static class TagNames
{
    public const string Envelope = "Envelope";
    public const string Body = "Body";
}
