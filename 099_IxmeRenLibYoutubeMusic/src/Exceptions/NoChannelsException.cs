/*
 * Parameterless exception whose fixed message says a channel must exist before playlists are
 * created.
 */
namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class NoChannelsException : Exception
{
    public NoChannelsException() : base("Need to create channel to create playlists in YouTube")
    {
    }
}
