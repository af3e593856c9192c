/*
 * Raised when a permalink resolves to no playlist; the attribute marks Permalink as extra Sentry
 * event data.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Audius.Exceptions;

public class PermalinkException : Exception
{
    [SentryEventAdditionalInfo] public string Permalink { get; }

    public PermalinkException(string message, string permalink) : base(message)
    {
        Permalink = permalink;
    }
}
