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
        // The first line is skipped; each remaining line is split on " - " (or on "-" when that is
        // absent) into title, artist, an unread field, and duration, counted from the end.
        var tracks = TrimAndSplit(content, '\n')
            .Skip(1)
            .Where(x => x.Split(x.Contains(" - ") ? " - " : "-").Length >= 4)
            .Select(x =>
            {
                // Extra separators stay in the title; lines with fewer than four parts are skipped.
                var separator = x.Contains(" - ") ? " - " : "-";
                var trackRow = x.Split(separator);

                var title = string.Join(separator, trackRow[..^3]).Trim();
                var artist = trackRow[^3].Trim();
                var duration = trackRow[^1].Trim();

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
