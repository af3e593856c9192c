/*
 * Exception for a cookie string that could not be parsed; it keeps the raw string in a property
 * marked SentryEventAdditionalInfo and wraps the underlying error as the inner exception.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Exceptions
{
    public class FailedToParseCookieStringException : Exception
    {
        [SentryEventAdditionalInfo] public string CookieString { get; set; }

        public FailedToParseCookieStringException(string cookieString, Exception inner) : base(
            "Failed to parse a cookie string", inner)
        {
            CookieString = cookieString;
        }
    }
}
