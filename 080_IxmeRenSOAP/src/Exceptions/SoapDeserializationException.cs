/*
 * Reports a SOAP response that cannot be unpacked, carrying its raw text.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.SOAP.Exceptions;

public class SoapDeserializationException : Exception
{
    public SoapDeserializationException(string data, string message) : base(message)
    {
        Data = data;
    }

    /// <summary>
    /// Hides the inherited Exception.Data dictionary behind the raw response string.
    /// </summary>
    [SentryEventAdditionalInfo]
    public new string? Data { get; set; }
}
