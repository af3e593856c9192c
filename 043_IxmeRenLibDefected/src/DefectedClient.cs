/*
 * Scrapes release listing pages and album pages with HtmlAgilityPack, turning HTML-encoded JSON in
 * data attributes into album and track models. GetReleasedAlbums walks listing pages and loads
 * each album's own page to fill its tracks, while GetAlbumByUrl builds an album from a single
 * album page. Only the listing path catches the missing-page exception.
 */
using HtmlAgilityPack;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Defected.Constants;
using IxmeRen.Lib.Defected.Exceptions;
using IxmeRen.Lib.Defected.Models;
using IxmeRen.Shared.Json;
using System.Net;

namespace IxmeRen.Lib.Defected;

public class DefectedClient
{
    private readonly HtmlWeb _web = new HtmlWeb();

    public async Task<List<DefectedAlbum>> GetReleasedAlbums(int requestsCount)
    {
        var albums = new List<DefectedAlbum>();

        // Pages are numbered from 1, so a count of 3 requests p=1, p=2 and p=3, and a count of
        // zero or less returns an empty list.
        for (int i = 1; i <= requestsCount; i++)
        {
            var doc = await _web.LoadFromWebAsync($"{DefectedConstants.DefectedReleasesUrl}?p={i}");
            var contentElements = doc.DocumentNode.SelectNodes(DefectedConstants.CardContentClassName.ByClassName());
            var urlElements = doc.DocumentNode.SelectNodes(DefectedConstants.AlbumsUrlXPath);

            // The j-th card's JSON is paired with the j-th title link, and a page with no cards
            // adds nothing.
            for (int j = 0; j < (contentElements?.Count ?? 0); j++)
            {
                var elemData = WebUtility.HtmlDecode(contentElements[j].GetAttributeValue(DefectedConstants.DataAttribute, string.Empty));

                var album = JsonSerializer.Deserialize<DefectedAlbum[]>(elemData).First();
                album.Url = urlElements[j].GetAttributeValue("href", string.Empty);
                // Each album costs one more page load, awaited in turn, and a missing album page
                // leaves Tracks empty instead of failing the whole batch.
                album.Tracks = await TryGetAlbumTracks(album.Url);

                albums.Add(album);
            }
        }

        return albums;
    }

    public async Task<DefectedAlbum> GetAlbumByUrl(string url)
    {
        var doc = await _web.LoadFromWebAsync(url);

        var titleArtist = doc.DocumentNode
            .SelectSingleNode(DefectedConstants.AlbumTitleArtistXPath)
            .GetAttributeValue("content", "")
            .Split(" by ");
        // For an og:title of "Night by Band", Title becomes "Night" and Label becomes "Band";
        // without " by ", both get the whole text.
        var title = titleArtist.First().Trim();
        var artist = titleArtist.Last().Trim();    

        var tracks = GetAlbumTracks(doc);

        return new DefectedAlbum
        {
            Title = title,
            Label = artist,
            Url = url,
            Image = tracks.First().Image,
            Tracks = tracks,
        };
    }

    private async Task<List<DefectedTrack>> TryGetAlbumTracks(string url)
    {
        try
        {
            return await GetAlbumTracks(url);
        }
        catch (PageNotFoundException)
        {
            return new List<DefectedTrack>();
        }
    }

    private List<DefectedTrack> GetAlbumTracks(HtmlDocument doc)
    {
        var tracks = doc.DocumentNode.SelectSingleNode(DefectedConstants.AlbumTracksXPath)?.GetAttributeValue(DefectedConstants.DataAttribute, string.Empty);
        return JsonSerializer.Deserialize<List<DefectedTrack>>(WebUtility.HtmlDecode(tracks));
    }

    private async Task<List<DefectedTrack>> GetAlbumTracks(string url) 
    {
        var doc = await _web.LoadFromWebAsync(url);

        if (doc.DocumentNode.InnerHtml.Contains(DefectedConstants.PageIsMissing)) 
        {
            throw new PageNotFoundException(DefectedConstants.PageIsMissing, url);
        }

        return GetAlbumTracks(doc);
    }
}
