using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Abstractions.Exceptions
{
    /// <summary>
    /// A file or a response does not have the format that the reader expects.
    /// </summary>
    public class WrongFormatException : Exception
    {
        /// <summary>
        /// The text that could not be read; null when the thrower has none.
        /// </summary>
        [SentryEventAdditionalInfo]
        public string? Content { get; }

        public WrongFormatException(string? message) : base(message)
        {
        }

        public WrongFormatException(string message, string content) : base(message)
        {
            Content = content;
        }
    }
}
