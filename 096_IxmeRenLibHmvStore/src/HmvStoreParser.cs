/*
 * Downloads a product page and scrapes the album title, artist, cover image and track listing from
 * elements matched by CSS class, returning them as an HmvAlbum. ParseAlbum fetches the page
 * through GetHtmlDocumentAsync, which replaces the shared static HtmlWeb on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.HmvStore.Models;

namespace IxmeRen.Lib.HmvStore;

public class HmvStoreParser
{
    private static HtmlWeb web;
    
    private const string titleClass = "prod-detail__heading";
    private const string artistClass = "prod-info__author";
    private const string tracksClass = "table-responsive table-responsive--stacked table--track-listing";
    
    public static async Task<HmvAlbum> ParseAlbum(string url)
    {
        var doc = await GetHtmlDocumentAsync(url);

        var titleNode = doc.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(titleClass));
        var artistNode = doc.DocumentNode.SelectSingleNode(HtmlParsingExtensions.ByClassName(artistClass));

        // If either class is missing from the page, SelectSingleNode returns null and these reads
        // throw.
        var title = WebUtility.HtmlDecode(titleNode.InnerText);
        var artist = WebUtility.HtmlDecode(artistNode.InnerText);

        // Picks the first img whose alt text contains the decoded title; yields an empty string if
        // there is no match or no src.
        var img = doc.DocumentNode.Descendants()
            .Where(x => x.Name == "img")
            .FirstOrDefault(x => x.HasAttribute("alt") && x.Attributes["alt"].Value.Contains(title))
            ?.GetAttributeValue("src", "") ?? "";
        
        // SelectNodes returns null when nothing matches, so the empty fallback gives zero tracks;
        // each match contributes the child nodes of its table's tbody.
        var trackNodes = (doc.DocumentNode.SelectNodes(HtmlParsingExtensions.ByClassName(tracksClass)) ?? Enumerable.Empty<HtmlNode>())
            .Select(x => x.ChildNodes.FirstNodeWithName("table").ChildNodes.FirstNodeWithName("tbody").ChildNodes).ToArray();
        var tracks = new List<HmvTrack>();
        foreach (var trackNodesTable in trackNodes)
        {
            foreach (var trackNode in trackNodesTable.Where(x => x.Name == "tr"))
            {
                // The second cell is read as title and the third as artist, so a row with fewer
                // than three td cells makes ElementAt throw.
                var trackNodesTd = trackNode.ChildNodes.Where(x => x.Name == "td");
                tracks.Add(new HmvTrack
                {
                    Title = WebUtility.HtmlDecode(trackNodesTd.ElementAt(1).InnerText),
                    Artist = WebUtility.HtmlDecode(trackNodesTd.ElementAt(2).InnerText),
                    Album = title
                });
            }
        }

        return new HmvAlbum
        {
            Title = title,
            Artist = artist,
            Image = img,
            Tracks = tracks
        };
    }

    private static Task<HtmlDocument> GetHtmlDocumentAsync(string url)
    {
        web = new HtmlWeb();
        return web.LoadFromWebAsync(url);
    }
}
