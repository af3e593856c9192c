/*
 * Exception for a failed local track lookup, marked IgnoreCaptureSentryEvent; it only holds the
 * message.
 */
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Plex.Exceptions;

[IgnoreCaptureSentryEvent]
public class LocalTrackNotFoundException : Exception
{
    public LocalTrackNotFoundException(string message)
        : base(message)
    {
    }
}
