/*
 * Exception type carrying a message and, optionally, the inner exception that caused it.
 */
namespace Tidl.Methods.Exceptions;

public class ImageIdException : Exception
{
    public ImageIdException(string message)
        : base(message)
    {
    }

    public ImageIdException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
