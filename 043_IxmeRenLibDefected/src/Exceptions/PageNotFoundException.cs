/*
 * Raised when a fetched album page shows the missing-page text, and carries that page's address.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Defected.Exceptions;

public class PageNotFoundException : Exception
{
    [SentryEventAdditionalInfo]
    public string Url { get; set; }

    public PageNotFoundException(string message, string url)
        : base(message) 
    {
        Url = url;
    }
}
