/*
 * Entry point that picks a parser from the path's extension and returns the playlist it builds
 * from the given content.
 */
using System.IO;
using IxmeRen.Lib.JRiverMediaCenter.Factories;
using IxmeRen.Lib.JRiverMediaCenter.Models;

namespace IxmeRen.Lib.JRiverMediaCenter;

public class JRiverMediaCenterParser
{
    public JRiverMediaCenterPlaylist GetPlaylist(string content, string path)
    {
        // The path is used only for its extension and for the result's title and path; the content
        // is never read from disk here.
        return
            JRiverMediaCenterParserFactory.GetParser(Path.GetExtension(path))
                .GetPlaylist(content, path);
    }
}
