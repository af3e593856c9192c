using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// A page was downloaded but the expected content could not be found in its HTML.
    /// </summary>
    public class HtmlParsingException : Exception
    {
        [SentryEventAdditionalInfo]
        public string Url { get; }

        public HtmlParsingException(string message, string url) : base(message)
        {
            Url = url;
        }
    }
}
