/*
 * Picks a parser from the path's extension and returns its playlists; unsupported extensions and
 * failed format checks surface as exceptions from those calls.
 */
using IxmeRen.Lib.VirtualDjFile.Factories;
using IxmeRen.Lib.VirtualDjFile.Interfaces;
using IxmeRen.Lib.VirtualDjFile.Models;

namespace IxmeRen.Lib.VirtualDjFile;

public class VirtualDjFileClient
{
    public List<VirtualDjPlaylist> ParsePlaylists(string path, string content)
    {
        IVirtualDjParserFactory factory = new VirtualDjParserFactory();
        IVirtualDjFileParser parser = factory.GetParser(path);
        var playlists = parser.ParsePlaylists(path, content);
        
        return playlists;
    }
}
