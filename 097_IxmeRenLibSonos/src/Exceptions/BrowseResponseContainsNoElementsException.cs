/*
 * Raised when a browse reply holds no elements. BrowseResponse keeps the raw reply text and is
 * marked SentryEventAdditionalInfo.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Sonos.Exceptions;

public class BrowseResponseContainsNoElementsException : Exception
{
    [SentryEventAdditionalInfo]
    public string BrowseResponse { get; }

    public BrowseResponseContainsNoElementsException(string browseResponse)
        : base("Browse response contains no elements")
    {
        BrowseResponse = browseResponse;
    }
}
