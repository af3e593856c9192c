using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.AmazonMusic.Exceptions;

/// <summary>
/// The session's tokens ran out; the endpoint renews them and sends the request again.
/// </summary>
public class AmazonRefreshingTokenException : Exception
{
    public AmazonRefreshingTokenException(string message, string url)
        : base(message)
    {
        Url = url;
    }

    [SentryEventAdditionalInfo]
    public string Url { get; }
}
