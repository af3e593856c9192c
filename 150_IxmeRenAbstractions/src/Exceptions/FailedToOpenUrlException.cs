using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// A service cannot open the given URL (unsupported by the service).
    /// </summary>
    public class FailedToOpenUrlException : Exception
    {
        [SentryEventAdditionalInfo]
        public string Url { get; }

        public FailedToOpenUrlException(string message, string url) : base(message)
        {
            Url = url;
        }
    }
}
