/*
 * Unpacks a SOAP response string by parsing it as XML, finding the envelope Body element and
 * passing that node to the deserializer for T.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Utils;
using IxmeRen.SOAP.Exceptions;

namespace IxmeRen.SOAP.Utils;

public static class SoapSerializer
{
    public static T Deserialize<T>(string response)
    {
        if (response == null)
        {
            throw new ArgumentNullException(nameof(response));
        }

        var envelope = XmlUtils.ParseFromString(response);

        // Matching by local name plus namespace accepts any prefix; only the first Body in
        // document order is used.
        var body = envelope
            .GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")
            .Item(0);

        if (body == null)
        {
            throw new SoapDeserializationException(response, "Response contains no body");
        }

        return XmlSerializer.Deserialize<T>(body);
    }
}
