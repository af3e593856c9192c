/*
 * Downloads an HTML page and turns it into a playlist. HtmlAgilityPack parses the page: a
 * page-header div gives the title, and each caption div gives one track. The public entry point
 * checks the URL, then hands off to the async worker.
 */
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using HtmlAgilityPack;

namespace IxmeRen.Lib.Groovershark;

public static class Client
{
    private const string TitlesXPath = "//div[contains(@class, 'caption')]";
    private const string HeaderXPath = "//div[contains(@class, 'page-header')]";

    public static Task<Models.Playlist> GetPlayList(string url)
    {
        // A rejected URL returns a null Task, not a task holding null, so callers must check
        // before awaiting.
        if (string.IsNullOrEmpty(url)) return null;
        if (!url.Contains("https://groovesharks.org/") && !url.Contains("http://groovesharks.org/")) return null;

        return GetGroovesharkPlaylistAsync(url);
    }

    private static async Task<Models.Playlist> GetGroovesharkPlaylistAsync(string url)
    {
        var pl = new Models.Playlist();

        using var client = new HttpClient();
        var response = await client.GetAsync(url);
        // Throws HttpRequestException on any non-success status.
        response.EnsureSuccessStatusCode();
        var responseBody = await response.Content.ReadAsStringAsync();

        var doc = new HtmlDocument();
        doc.LoadHtml(responseBody);

        var tracks = doc.DocumentNode.SelectNodes(TitlesXPath);
        var header = doc.DocumentNode.SelectSingleNode(HeaderXPath);
        // If either block is missing, the playlist comes back empty and its Title stays null.
        if (tracks is null || header is null) return pl;

        // ChildNodes counts whitespace text nodes, so index 1 is usually the first element. Only
        // the first line of its text is kept.
        pl.Title = header.ChildNodes[1].InnerText.ToString().Split("\n")[0].Trim();
        foreach (var track in tracks)
        {
            var t = new Models.Track()
            {
                Artist = track.ChildNodes[3].InnerText.Trim(),
                Title = track.ChildNodes[1].InnerText.Trim(),
            };
            pl.Tracks.Add(t);
        }

        return pl;
    }
}
