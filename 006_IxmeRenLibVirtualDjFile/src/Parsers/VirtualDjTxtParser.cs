using System.IO;
using IxmeRen.Lib.VirtualDjFile.Models;
using IxmeRen.Lib.VirtualDjFile.Parsers.Base;

namespace IxmeRen.Lib.VirtualDjFile.Parsers;

/// <summary>
/// Accepts any content; this reader is chosen by the .txt extension alone.
/// </summary>
public class VirtualDjTxtParser : VirtualDjFileParserBase
{
    public override bool IsContentValid(string content)
    {
        return true;
    }
    
    protected override List<VirtualDjPlaylist> ParsePlaylistsInternal(string path, string content)
    {
        // The first line is skipped; each remaining line is split on "-" into title, artist, an
        // unread field, and duration.
        var tracks = TrimAndSplit(content, '\n')
            .Skip(1)
            .Select(x =>
            {
                // Hyphens inside a title or artist shift the fields, and fewer than four parts
                // throws.
                var trackRow = x.Split("-");

                var title = trackRow[0].Trim();
                var artist = trackRow[1].Trim();
                var duration = trackRow[3].Trim();

                return new VirtualDjTrack(title, artist, duration);
            })
            .ToList();
        
        return new List<VirtualDjPlaylist>
        {
            new(
                Path.GetFileNameWithoutExtension(path), 
                path,
                tracks)
        };
    }
}
