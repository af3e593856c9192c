/*
 * A playlist item carrying its tracks.
 */
namespace IxmeRen.Lib.Emby.Core.Models;

public class Playlist: ItemWithTracks
{
}
