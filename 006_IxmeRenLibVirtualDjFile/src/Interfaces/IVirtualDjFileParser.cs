/*
 * Contract for turning a file's path and text into playlists.
 */
using IxmeRen.Lib.VirtualDjFile.Models;

namespace IxmeRen.Lib.VirtualDjFile.Interfaces;

public interface IVirtualDjFileParser
{
    List<VirtualDjPlaylist> ParsePlaylists(string path, string content);
}
