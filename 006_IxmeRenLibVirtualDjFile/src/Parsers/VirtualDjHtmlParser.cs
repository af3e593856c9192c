/*
 * Reads an HTML library export. The page title identifies the file, then each table row after the
 * first under the selected node becomes a track, and all tracks go into one playlist named after
 * the file.
 */
using System.IO;
using System.Web;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.VirtualDjFile.Models;
using IxmeRen.Lib.VirtualDjFile.Parsers.Base;

namespace IxmeRen.Lib.VirtualDjFile.Parsers;

public class VirtualDjHtmlParser : VirtualDjFileParserBase
{
    public override bool IsContentValid(string content)
    {
        var document = new HtmlDocument();
        document.LoadHtml(content);

        // The title text must match exactly; extra whitespace or different casing fails the check.
        return document.DocumentNode.SelectSingleNode("//title")?.InnerText == "VirtualDJ Library Export";
    }

    protected override List<VirtualDjPlaylist> ParsePlaylistsInternal(string path, string content)
    {
        var document = new HtmlDocument();
        document.LoadHtml(content);

        // nameof(content) is the literal "content", not the document text, so the selector always
        // targets that same name; if nothing matches, the chain throws on null.
        var tracks = document.DocumentNode.SelectSingleNode(nameof(content).ByClassName())
            .Descendants()
            .Where(x => x.Name == "tr")
            .Skip(1)
            .Select(x =>
            {
                // Cells are read by position: 0 is the title, 1 the artist and 3 the duration,
                // while 2 is not read.
                HtmlNodeCollection children = x.ChildNodes;

                // Cell text is still HTML-encoded, so entities such as &amp; are decoded here.
                var title = HttpUtility.HtmlDecode(children[0].InnerText);
                var artist = HttpUtility.HtmlDecode(children[1].InnerText);
                var duration = HttpUtility.HtmlDecode(children[3].InnerText);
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
