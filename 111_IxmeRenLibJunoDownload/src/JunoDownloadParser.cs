/*
 * Scrapes a Juno Download chart page into one playlist. Parse loads the HTML and reads the cover
 * image, title and artist from the grey header box. It then hands each track listing node to
 * ParseSong, which takes that track's image, title and artist links. A missing element makes LINQ
 * First throw instead of returning partial data.
 */
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;

namespace IxmeRen.Lib.JunoDownload;

public static class JunoDownloadParser
{
    /// <summary>
    /// path goes straight to HtmlWeb.Load, so it is fetched as a web address.
    /// </summary>
    public static List<JunoDownloadPlaylist> Parse(string path)
    {
        var web = new HtmlWeb();

        var doc = web.Load(path);
        var app = doc.GetElementbyId("juno-app");
        var chart = app.ChildNodes.First(p => p.HasClass("juno-chart"));
        var choords = chart.ChildNodes.Where(p => p.HasClass("jd-listing-item-track"));
        // top is read by position: entry 0 holds the cover image link, and entry 1 holds the
        // artist and title nodes.
        var top = chart.ChildNodes.First(p => p.HasClass("juno-box-grey")).ChildNodes.First(p => p.HasClass("row")).ChildNodes
            .RemoveTextElements();

        var img = top[0].ChildNodes.RemoveTextElements().First()
            .ChildNodes.RemoveTextElements().First().GetAttributes().First(p => p.Name == "src")
            .Value;
        var titles = top[1].ChildNodes.RemoveTextElements();

        // In the header, the first non-text node is the artist and the second is the title.
        var playlist = new JunoDownloadPlaylist
        {
            ImageLink = img,
            Title = titles[1].InnerText,
            Artist = titles[0].InnerText,
            AllTracks = choords.Select(ParseSong).ToList()
        };

        // The list always holds exactly one playlist.
        return new List<JunoDownloadPlaylist> { playlist };
    }

    private static JunoDownloadSong ParseSong(HtmlNode node)
    {
        var img = node
            .ChildNodes.First(p => p.HasClass("lit-img")).ChildNodes.First(p => p.Name == "a")
            .ChildNodes.First(p => p.Name == "img").GetAttributes().First(p => p.Name == "src").Value;
        var titleNodes = node.ChildNodes.First(p => p.HasClass("lit-artist-title")).ChildNodes;
        // Literal &nbsp; entities in InnerText are replaced with plain spaces.
        var title = titleNodes.First(p => p.HasClass("juno-title")).InnerText.Replace("&nbsp;", " ");
        // Only direct a children are counted, so two artist links "A" and "B" become "A/B".
        var artists = titleNodes.First(p => p.HasClass("juno-artist")).ChildNodes.Where(p => p.Name == "a")
            .Select(p => p.InnerText);

        return new JunoDownloadSong
        {
            ImageLink = img,
            Title = title,
            Artist = string.Join('/', artists)
        };
    }
}

public class JunoDownloadPlaylist
{
    public string ImageLink { get; set; }

    public string Title { get; set; }
    public string Artist { get; set; }

    public List<JunoDownloadSong> AllTracks { get; set; }
}

public class JunoDownloadSong
{
    public string ImageLink { get; set; }

    public string Title { get; set; }

    public string Artist { get; set; }
}
