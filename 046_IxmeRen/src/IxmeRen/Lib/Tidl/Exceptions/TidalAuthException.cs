/*
 * Raised when authorization fails; it keeps the raw error text, and its SentryEventAdditionalInfo
 * attribute tags that text.
 */
using IxmeRen.Shared.Sentry.Attributes;
using System;

namespace IxmeRen.Lib.Tidl.Exceptions;

public class TidalAuthException : Exception
{
    [SentryEventAdditionalInfo]
    public string Error { get; set; }

    public TidalAuthException(string error)
        : base($"Failed to authorize: {error}")
    {
        Error = error;
    }
}
