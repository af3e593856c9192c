/*
 * Reuses the wrapped exception's message and keeps it as inner; a null argument throws when its
 * message is read.
 */
namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class YouTubeTooManyRequestsException : Exception
{
    public YouTubeTooManyRequestsException(Exception ex) : base(ex.Message, ex)
    {
    }
}
