/*
 * An empty type, so any per-playlist entries in that reply are dropped when read.
 */
namespace AmazonMusic
{
    public class PlaylistsToExceptions
    {
    }
}
