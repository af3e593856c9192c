namespace AmazonMusic.Exceptions;
/// <summary>
/// Thrown when the request to this API is not anonymous
/// </summary>
public class AnonymousSearchException : Exception
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    /// <summary>
    /// Use this overload when there is no underlying exception to wrap.
    /// </summary>
    public AnonymousSearchException(string? message) : base(message)
    {
    }

    /// <summary>
    /// Keeps the original failure as InnerException so its details and stack trace are preserved.
    /// </summary>
    public AnonymousSearchException(string? message, Exception? innerException) : base(message, innerException)
    {
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}

/// <summary>
/// Thrown when a search fails
/// </summary>
public class SearchAlbumException : Exception
{
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
    /// <summary>
    /// Only overload; callers must pass an inner exception argument, which may be null.
    /// </summary>
    public SearchAlbumException(string? message, Exception? innerException) : base(message, innerException)
    {
        
    }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
}
