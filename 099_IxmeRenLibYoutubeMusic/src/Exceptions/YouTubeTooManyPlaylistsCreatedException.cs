/*
 * Replaces the wrapped exception's message with fixed text about a playlist creation limit,
 * keeping the original as inner exception.
 */
namespace IxmeRen.Lib.YoutubeMusic.Exceptions;

public class YouTubeTooManyPlaylistsCreatedException : Exception
{
    public YouTubeTooManyPlaylistsCreatedException(Exception ex) : base(
        $"YouTube has limit for creating 25 playlists each 2-3 hours.", ex)
    {
    }
}
