/*
 * Loads a web page, follows its first iframe to a second page, and builds a Playlist from
 * URL-encoded JSON in that page's element with id "resource". Get stores the URL, calls LoadPage
 * twice, checks for the region-block text, then hands the decoded string to GetPlaylist. Each
 * LoadPage call opens a fresh browsing context from the shared config.
 */
using AngleSharp;
using AngleSharp.Dom;
using IxmeRen.Lib.MusicFinland.Model;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using IxmeRen.Shared.Json;
using AngleSharp.Io;
using System.Web;

namespace IxmeRen.Lib.MusicFinland;

public class Client
{
    public string Url { get; set; } = "";

    public async Task<Playlist> Get(string url)
    {
        Url = url;
        var doc = await LoadPage(Url);
        // First throws InvalidOperationException when the page has no iframe, so Get fails instead
        // of returning an empty playlist.
        var iframe = doc.All.First(m => m.LocalName == "iframe");
        // The value of the iframe's first attribute, whichever attribute that is, is loaded as the
        // second page.
        doc = await LoadPage(iframe.Attributes.First().Value);
        // The match is exact, tabs and newlines included. On a match no playlist can be read, so
        // it throws.
        if (doc.All.First(m => m.LocalName == "body").InnerHtml.Contains("\n\tThis content is not available in your country.\n  \n"))
        {
            throw new Exception("This content is not available in your country.");
        }
        // Trim removes only leading and trailing newlines, and the remaining text is URL-decoded
        // into the JSON string.
        var body = HttpUtility.UrlDecode(doc.All.First(m => m.Id == "resource").InnerHtml.Trim('\n'));
        return GetPlaylist(body);
    }

    /// <summary>
    /// The default loader lets OpenAsync fetch pages over HTTP, and enabling resource loading also
    /// lets it request the resources a page links to.
    /// </summary>
    private IConfiguration config = AngleSharp.Configuration.Default.WithDefaultLoader(new LoaderOptions()
    {
        IsResourceLoadingEnabled = true
    });

    private async Task<IDocument> LoadPage(string url)
    {
        var context = BrowsingContext.New(config);
        var doc = await context.OpenAsync(url);
        return doc;
    }

    private Playlist GetPlaylist(string body)
    {
        var ser = (JToken)JsonSerializer.Deserialize<JObject>(body);
        var tracks = ser["tracks"]["items"] as JToken;
        var trackList = new List<JToken>();
        foreach (JToken item in tracks)
        {
            trackList.Add(item.SelectToken("track"));
        }
        List<Track> listTrack = new List<Track>();
        List<Album> listAlbum = new List<Album>();
        List<Artist> listArtist = new List<Artist>();
        // Track position, reused as the Id of both the Album and the Artist built for that track,
        // so one album on two tracks gets two Ids.
        int i = 0;
        foreach(var track in trackList)
        {
            var album = (JToken)track["album"];
            var artist = track["artists"];
            var artistName = "";
            // Names are joined with ", " except after the last entry, whose Next is null, so
            // artists A and B give "A, B".
            foreach (JToken item in artist)
            {
                artistName += item.SelectToken("name")?.ToString();
                if (item.Next != null)
                {
                    artistName += ", ";
                }
            }
            var images = track["images"];
            var albumObj = new Album()
            {
                Id = i.ToString(),
                Title = album.SelectToken("name").ToString(),
                ImageLink = album["images"][0].SelectToken("url").ToString(),
                Artist = artistName
            };
            var artistObj = new Artist()
            {
                ArtistName = artistName,
                Id = i.ToString(),
                Album = albumObj.Title
            };
            listTrack.Add(new Track()
            {
                Id = track.SelectToken("id").ToString(),
                Title = track.SelectToken("name").ToString(),
                Duration = TimeSpan.FromMilliseconds((int)track.SelectToken("duration_ms")).ToString("mm\\:ss"),
                Album = albumObj.Title,
                Artist = artistObj.ArtistName,
                AlbumId = albumObj.Id,
                ArtistId = artistObj.Id,
                ImageLink = albumObj.ImageLink
            });
            listArtist.Add(artistObj);
            listAlbum.Add(albumObj);
            i++;
        }
        // Playlist image is the first entry of the top-level images array.
        var plist = new Playlist()
        {
            ImageLink = ser["images"][0].SelectToken("url").ToString(),
            AllTracks = listTrack,
            Title = ser.SelectToken("name").ToString()
        };
        return plist;
    }
}
