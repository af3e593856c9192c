/*
 * Exception for failed JSON deserialization that keeps the offending JSON text in a property
 * marked SentryEventAdditionalInfo, with or without a wrapped inner error.
 */
using System;
using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Shared.SharedAbstractions.Exceptions
{
    public class JsonDeserializationException : Exception
    {
        [SentryEventAdditionalInfo] public string Json { get; set; }

        public JsonDeserializationException(string message, string json, Exception nestedException) : base(message,
            nestedException)
        {
            Json = json;
        }

        public JsonDeserializationException(string message, string json) : base(message)
        {
            Json = json;
        }

        /// <summary>
        /// This overload leaves Json null.
        /// </summary>
        public JsonDeserializationException(string message) : base(message)
        {
        }
    }
}
