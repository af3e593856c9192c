/*
 * Scrapes a playlist page into a Playlist of tracks. The page is fetched twice: HtmlAgilityPack
 * keeps a document for the heading, and HttpClient plus AngleSharp parse the track list.
 * SetUrlAsync only loads and stores the first document, and Get reloads both itself, so no call
 * order is needed.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using HtmlAgilityPack;
using IxmeRen.Lib.NTSRadio.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Linq;
namespace IxmeRen.Lib.NTSRadio;

public class NTSRadio
{
    public string Url { get; set; } = "";
    private HtmlDocument _htmlDoc;
    private HtmlWeb _web;
    public async Task<Playlist> Get(string url)
    {
        Url = url;
        _web = new HtmlWeb();
        _htmlDoc = await _web.LoadFromWebAsync(Url);

        var client = new HttpClient();
        var html = await client.GetAsync(url).Result.Content.ReadAsStringAsync();
        var parser = new HtmlParser();
        var document = await parser.ParseDocumentAsync(html);
        List<Track> tracks = new List<Track>();
        // ClassName holds the whole class attribute, so a list with any extra class does not
        // match.
        var elementsc = document.QuerySelectorAll("UL").FirstOrDefault(w => w.ClassName == "shows tracks");

        var elements = elementsc?.Children.ToList();
        // Throws both when no matching list exists and when it has no children.
        if (elements is not { Count: > 0 }) { throw new Exception("Wrong URL"); }
        foreach(var item in elements)
        {
            string? art = item.Children.FirstOrDefault(w => w.ClassName == "track__artist")?.TextContent;
            // Fallback: the first-child texts of matching links are joined with no separator, so
            // links "A" and "B" give "AB".
            if (art == null)
                art = string.Join("",item.Children.Where(w => ((IElement)w).NodeName == "A" && w.ClassName == "nts-app nts-link").Select(s => ((IElement)s).FirstChild.TextContent));
            string? tit = item.Children.FirstOrDefault(w => w.ClassName == "track__title")?.TextContent;

            tracks.Add(new Track
            {
                Title = tit,
                Artist = art,
            });
        }

        return new Playlist()
        {
            AllTracks = tracks,
            Title = _htmlDoc.DocumentNode.SelectSingleNode(".//h1")?.InnerText
        };
    }

    /// <summary>
    /// Url is updated even on failure, while a failed load leaves the earlier document in place.
    /// </summary>
    public async Task<bool> SetUrlAsync(string url)
    {
        Url = url;
        _web = new HtmlWeb();
        try
        {
            _htmlDoc = await _web.LoadFromWebAsync(Url);
            return true;
        }
        catch
        {
            return false;
        }
    }
}
