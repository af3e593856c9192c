using IxmeRen.Shared.Sentry.Attributes;

namespace IxmeRen.Lib.Apple.Exceptions
{
    /// <summary>
    /// A failed request that no more particular exception describes; Details holds the URL, the
    /// status and the body for the error report.
    /// </summary>
    public class AppleApiException : Exception
    {
        public AppleApiException(string message, string details)
            : base(message)
        {
            Details = details;
        }

        [SentryEventAdditionalInfo]
        public string Details { get; }
    }

    public class AppleRateLimitedException : Exception
    {
        public AppleRateLimitedException(string message) : base(message)
        {
        }
    }

    public class AppleUserSubscriptionException : Exception
    {
        public AppleUserSubscriptionException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An error of the service's own servers; the client retries on it.
    /// </summary>
    public class AppleInternalServerError : Exception
    {
        public AppleInternalServerError(string message) : base(message)
        {
        }
    }

    public class AppleNotFoundError : Exception
    {
        public AppleNotFoundError(string message) : base(message)
        {
        }

        public AppleNotFoundError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class AppleJwtTokenException : Exception
    {
        public AppleJwtTokenException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A body that could not be read as the expected type.
    /// </summary>
    public class JsonParsingException : Exception
    {
        public JsonParsingException(string content, string typeName)
            : base($"Failed to parse the response as {typeName}")
        {
            Content = content;
            TypeName = typeName;
        }

        [SentryEventAdditionalInfo]
        public string Content { get; }

        [SentryEventAdditionalInfo]
        public string TypeName { get; }
    }
}
