/*
 * Reads a VirtualDJ M3U playlist in which each "#EXTVDJ:" line carries tags for one track and the
 * next line holds its file path. Each such pair becomes one track in a single playlist named after
 * the file.
 */
using System.IO;
using System.Xml;
using IxmeRen.Lib.VirtualDjFile.Models;
using IxmeRen.Lib.VirtualDjFile.Parsers.Base;
using IxmeRen.Shared.SharedAbstractions.Helpers;

namespace IxmeRen.Lib.VirtualDjFile.Parsers;

public class VirtualDjM3UParser : VirtualDjFileParserBase
{
    private const string VirtualDjExtVdj = "#EXTVDJ:";
    private const string TagLengthM3U = "songlength";
    private const string TagTitleM3U = "title";
    private const string TagArtistM3U = "artist";

    public override bool IsContentValid(string content)
    {
        return content.Contains("#EXTVDJ");
    }

    protected override List<VirtualDjPlaylist> ParsePlaylistsInternal(string path, string content)
    {
        var lines = TrimAndSplit(content, '\n');
        var tracks = new List<VirtualDjTrack>();

        for (var i = 0; i < lines.Length; i++)
        {
            if (!lines[i].StartsWith(VirtualDjExtVdj))
            {
                continue;
            }

            // Replace removes every occurrence of the prefix, not just the leading one.
            var line = lines[i].Replace(VirtualDjExtVdj, string.Empty);
            
            XmlDocument xmlDoc = new XmlDocument();
            var strData = EscapeXml(line);
            // Unbalanced tags make LoadXml throw.
            xmlDoc.LoadXml(strData);

            if (xmlDoc.DocumentElement == null)
            {
                // This leaves the loop, dropping every later entry.
                break;
            }

            var duration = xmlDoc.DocumentElement.SelectSingleNode(TagLengthM3U)?.InnerText;
            // Like length, title and artist may be missing, in which case they fall back to empty.
            var title = xmlDoc.DocumentElement.SelectSingleNode(TagTitleM3U)?.InnerText ?? string.Empty;
            var artist = xmlDoc.DocumentElement.SelectSingleNode(TagArtistM3U)?.InnerText ?? string.Empty;
            
            // An absent or empty length gives an empty duration.
            var durationConverted = !string.IsNullOrEmpty(duration) ? TimeConverter.GetTimeFromS(duration) : string.Empty; 
            
            // An entry on the last line has no path line after it, so it is dropped.
            if (i + 1 >= lines.Length)
            {
                break;
            }

            // The pre-increment consumes the next line whatever it holds, so the loop never tests
            // it as an entry; "#EXTVDJ:<title>A</title><songlength>61</songlength>" followed by
            // "C:\a.mp3" gives title A, an empty artist and path C:\a.mp3.
            var pathRow = lines[++i];
            tracks.Add(new VirtualDjTrack(title, pathRow, artist, durationConverted));
        }
        
        return new List<VirtualDjPlaylist>
        {
            new(
                Path.GetFileNameWithoutExtension(path), 
                path,
                tracks)
        };
    }
}
