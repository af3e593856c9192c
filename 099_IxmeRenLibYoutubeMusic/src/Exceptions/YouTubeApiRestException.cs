/*
 * Plain exception type that only forwards a caller-supplied message to its base.
 */
namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class YouTubeApiRestException : Exception
{
    public YouTubeApiRestException(string message) : base(message)
    {
    }
}
