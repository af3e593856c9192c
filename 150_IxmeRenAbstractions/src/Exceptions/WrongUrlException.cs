using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// The given URL is not one that the parser can read (wrong site, wrong format, or no list in it).
    /// </summary>
    public class WrongUrlException : Exception
    {
        [SentryEventAdditionalInfo]
        public string Url { get; }

        public WrongUrlException(string message, string url) : base(message)
        {
            Url = url;
        }
    }
}
