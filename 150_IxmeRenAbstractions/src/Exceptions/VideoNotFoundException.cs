using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// No video was found by the given search text or URL.
    /// </summary>
    public class VideoNotFoundException : Exception
    {
        [SentryEventAdditionalInfo]
        public string Criteria { get; }

        public VideoNotFoundException(string message, string criteria) : base(message)
        {
            Criteria = criteria;
        }
    }
}
