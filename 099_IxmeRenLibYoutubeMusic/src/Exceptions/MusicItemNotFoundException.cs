/*
 * Base not-found exception that only forwards its message; the tracks variant derives from it.
 */
namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class MusicItemNotFoundException : Exception
{
    public MusicItemNotFoundException(string message) : base(message)
    {
    }
}
