/*
 * Exception thrown when a page's tracking JSON fails validation; it keeps the page address and the
 * raw JSON text that was checked.
 */
using IxmeRen.Shared.Sentry.Attributes;
using System;

namespace IxmeRen.Lib.Linkfire.Exceptions;

public class JsonValidateException : Exception
{
    [SentryEventAdditionalInfo]
    public string Address { get; set; }
    
    [SentryEventAdditionalInfo]
    public string Json { get; set; }

    public JsonValidateException(string message, string address, string json) : base(message)
    {
        Address = address;
        Json = json;
    }
}
