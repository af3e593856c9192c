using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.YoutubeMusic.Exceptions.Base;

/// <summary>
/// Base of the failures that the service's replies cause; the reply body travels with the event.
/// </summary>
public class YouTubeMusicException : Exception
{
    [SentryEventAdditionalInfo]
    public string? Response { get; }

    public YouTubeMusicException(string message, string? response = null) : base(message)
    {
        Response = response;
    }
}
