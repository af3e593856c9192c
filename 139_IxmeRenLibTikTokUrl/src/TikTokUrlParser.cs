using HtmlAgilityPack;
using IxmeRen.Lib.TikTokUrl.Exceptions;
using IxmeRen.Lib.TikTokUrl.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace IxmeRen.Lib.TikTokUrl;

public class TikTokUrlParser
{
    private static HtmlWeb _web = new HtmlWeb();

    public static Task<TikTokTrack> GetTrackByUrl(string url)
    {
        var arr = _web.Load(url).DocumentNode.Descendants().ToArray();
        // First throws InvalidOperationException when no element carries the expected data-e2e
        // value, so a page without either marker fails here.
        var musicNode = arr.First(x => x.Attributes["data-e2e"]?.Value == "browse-music");
        var authorNode = arr.First(x => x.Attributes["data-e2e"]?.Value == "browser-nickname");

        // Splits on the last " - ", or on the last hyphen when none is spaced: "Song - Jay-Z" gives
        // title "Song", artist "Jay-Z"; with no hyphen the whole text is the title and the artist is
        // empty.
        var musicText = musicNode.FirstChild.InnerText;
        var spaced = musicText.LastIndexOf(" - ", StringComparison.Ordinal);
        var separator = spaced >= 0 ? spaced + 1 : musicText.LastIndexOf('-');
        var musicString = separator < 0
            ? new[] { musicText, string.Empty }
            : new[] { musicText[..separator], musicText[(separator + 1)..] };

        var title = HttpUtility.HtmlDecode(musicString[0]).Trim();
        var musicAuthor = HttpUtility.HtmlDecode(musicString[1]).Trim();
        var tiktokAuthor = HttpUtility.HtmlDecode(authorNode.FirstChild.InnerText).Trim();

        // An uploader's own sound is recognised by exact, case-sensitive equality of the decoded,
        // trimmed names.
        if (musicAuthor.Equals(tiktokAuthor))
        {
            throw new TikTokWithoutMusicException("No music in give TikTok found");
        }

        return Task.FromResult(new TikTokTrack()
        {
            Title = title,
            Artist = musicAuthor,
        });
    }
}
