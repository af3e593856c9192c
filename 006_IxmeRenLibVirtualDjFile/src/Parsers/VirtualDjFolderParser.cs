/*
 * Reads a .vdjfolder XML document. Every song element at any depth becomes a track built from its
 * title, path, artist and songlength attributes, and all tracks go into one playlist named after
 * the file.
 */
using System.IO;
using System.Xml.Linq;
using IxmeRen.Lib.VirtualDjFile.Models;
using IxmeRen.Lib.VirtualDjFile.Parsers.Base;
using IxmeRen.Shared.SharedAbstractions.Helpers;

namespace IxmeRen.Lib.VirtualDjFile.Parsers;

public class VirtualDjFolderParser : VirtualDjFileParserBase
{
    public override bool IsContentValid(string content)
    {
        // Any occurrence of "VirtualFolder" in the text passes; malformed XML then fails in
        // XDocument.Parse.
        return content.Contains("VirtualFolder");
    }

    protected override List<VirtualDjPlaylist> ParsePlaylistsInternal(string path, string content)
    {
        var xmlDoc = XDocument.Parse(content);
        var tracks = new List<VirtualDjTrack>();
        var songElements = xmlDoc.Descendants("song");

        foreach (var songElement in songElements)
        {
            // A missing attribute yields null for that field.
            var title = songElement.Attribute("title")?.Value;
            var filePath = songElement.Attribute("path")?.Value;
            var artist = songElement.Attribute("artist")?.Value;
            var durationStr = songElement.Attribute("songlength")?.Value;
            
            // The result is ignored: a missing or unparsable length leaves duration at 0, which is
            // still converted.
            double.TryParse(durationStr, out double duration);
            var durationFormatted = TimeConverter.GetTimeFromS(duration);
            
            tracks.Add(new VirtualDjTrack(title, filePath, artist, durationFormatted));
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
