/*
 * Reads a Bandcamp fan's collection, follows and searches through the site's JSON endpoints and
 * HTML pages, and sends follow or collect actions. The constructor must finish first, because it
 * resolves the fan id from the identity cookie, and every collection call and send request depends
 * on that id. Collection calls go through GetItems and map the JSON models to the public Track,
 * Album and Artist types. Search calls go through Search and scrape the result elements. Send
 * calls build a request, fetch a crumb with the same request, and then execute it again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RestSharp;
using AngleSharp;
using AngleSharp.Dom;
using Newtonsoft.Json.Linq;
using AngleSharp.Html.Parser;
using AngleSharp.Io;
using IxmeRen.Lib.Bandcamp.Models;
using IxmeRen.Lib.Bandcamp.RequestBuilder;
using RestSharp.Authenticators;
using System;
using System.Runtime;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Shared.Json;
using IxmeRen.Abstractions.Exceptions;

namespace IxmeRen.Lib.Bandcamp;

public class Bandcamp
{
    /// <summary>
    /// Fan id returned by collection_summary, or zero when none came back. It goes into every
    /// collection body and every send request.
    /// </summary>
    private int _fanId;
    /// <summary>
    /// Value sent as the "identity" cookie for bandcamp.com.
    /// </summary>
    private string _identity;
    private string _userLink;
    private HtmlParser _parser;
    private RestClient _client;
    /// <summary>
    /// Current local time as Unix seconds, read fresh on each access, so each request gets the
    /// moment it was built.
    /// </summary>
    private long Time => ((DateTimeOffset)DateTime.Now).ToUnixTimeSeconds();

    public Bandcamp(string identity, string userLink)
    {
        _identity = identity;
        _userLink = userLink;
        _parser = new HtmlParser();
        _client = new RestClient();
        // Blocks until GetId completes, so building a Bandcamp makes a network call, and a failure
        // inside GetId surfaces here wrapped in an AggregateException.
        _fanId = Task.Run(GetId).Result;
    }

    public bool IsAuthorized()
    {
        // True only when GetId found a nonzero fan_id.
        return _fanId != 0;
    }

    /// <summary>
    /// Posts to collection_summary with only the identity cookie and reads fan_id from the JSON
    /// reply.
    /// </summary>
    private async Task<int> GetId()
    {
        Dictionary<string, string> identity = new Dictionary<string, string>()
        {
            { "identity", _identity }
        };
        var response = await RestSharpRequest.ApiActionRaw(RestSharpRequest.RequestPrepare("https://bandcamp.com/api/fan/2/collection_summary", Method.Post)
                                                                            .WithCookies(identity, "bandcamp.com"));
        var json = JObject.Parse(response.Content);
        // A reply without fan_id yields 0, which IsAuthorized then reports as not authorized.
        return json["fan_id"]?.Value<int>() ?? 0;
    }

    /// <summary>
    /// Requests the items at resource and keeps the ones whose token contains 't'. Tabs in titles
    /// become spaces and a missing album title falls back to the track title. Duration seconds are
    /// formatted as mm:ss, so 245 gives "04:05". Because mm holds only the minutes component, 3725
    /// gives "02:05".
    /// </summary>
    public async Task<List<Track>> GetTracks(string resource)
    {
        var response = (await GetItems<TracksResponse>(resource, $"{Time}:1:a::")).Tracks.Where(x=>x.Token.Contains('t'))
                                                                                                       .ToList();
        var tracks = response.Select(item => new Track()
        {
            Artist = item.Artist,
            Title = item.Title.Replace('\t', ' '),
            Album = item.Album ?? item.Title,
            Duration = item.Duration is null ? null : TimeSpan.FromSeconds(item.Duration.Value).ToString(@"mm\:ss")
        }).ToList();
        return tracks;
    }

    /// <summary>
    /// Keeps the items whose token contains 'a', then loads each album's page for its tracks. Id
    /// and Url stay null on the returned albums.
    /// </summary>
    public async Task<List<Album>> GetAlbums(string resource)
    {
        var albums = new List<Album>();

        var response = (await GetItems<AlbumsResponse>(resource, $"{Time}:1:a::")).Items.Where(x=>x.Token.Contains('a'));

        // Pages are fetched one after another, and one failed page throws
        // FailedHttpRequestException and discards every album gathered so far.
        foreach (var item in response)
        {
            albums.Add(new Album()
            {
                Artist = item.Artist,
                Title = item.Title,
                Tracks = await GetAlbumTracks(item.Url, item.Title, item.Artist)
            });
        }
        return albums;
    }

    /// <summary>
    /// Keeps the results whose data-search attribute contains "b" in quotes. Id is the first run of
    /// digits in that attribute. Title is the inner HTML of the first link under .heading, with
    /// newlines turned into spaces and trimmed. Url is the first link's href cut at '?', so
    /// "page?from=search" becomes "page".
    /// </summary>
    public async Task<List<Artist>> SearchArtist(string artist)
    {
        var searchResults = (await Search(artist)).Where(x=>x.GetAttribute("data-search").Contains("\"b\""));
        var reg = new Regex(@"\d+");
        var search = new List<Artist>(searchResults.Select(x => new Artist()
        {
            Title = x.QuerySelector(".heading").QuerySelector("a").InnerHtml.Replace('\n',' ').Trim(),
            Id = reg.Match(x.GetAttribute("data-search")).Value,
            Url = x.QuerySelector("a").GetAttribute("href").Split('?')[0]
        }));
        return search;
    }

    /// <summary>
    /// Same scrape as SearchArtist, but it keeps the results marked "a".
    /// </summary>
    public async Task<List<Album>> SearchAlbum(string album)
    {
        var searchResults = (await Search(album)).Where(x => x.GetAttribute("data-search").Contains("\"a\""));
        var reg = new Regex(@"\d+");
        var search = new List<Album>(searchResults.Select(x => new Album()
        {
            Title = x.QuerySelector(".heading").QuerySelector("a").InnerHtml.Replace('\n', ' ').Trim(),
            Id = reg.Match(x.GetAttribute("data-search")).Value,
            Url = x.QuerySelector("a").GetAttribute("href").Split('?')[0]
        }));
        return search;
    }

    /// <summary>
    /// Same scrape as SearchArtist, but it keeps the results marked "t".
    /// </summary>
    public async Task<List<Track>> SearchTrack(string track)
    {
        var searchResults = (await Search(track)).Where(x => x.GetAttribute("data-search").Contains("\"t\""));
        var reg = new Regex(@"\d+");
        var search = new List<Track>(searchResults.Select(x => new Track()
        {
            Title = x.QuerySelector(".heading").QuerySelector("a").InnerHtml.Replace('\n', ' ').Trim(),
            Id = reg.Match(x.GetAttribute("data-search")).Value,
            Url = x.QuerySelector("a").GetAttribute("href").Split('?')[0]
        }));
        return search;
    }

    /// <summary>
    /// Follows an artist and throws FailedHttpRequestException when the final post is not
    /// successful.
    /// </summary>
    public async Task SendArtist(string id, string url)
    {
        var request =
            RequestBuilder.RequestBuilder.BuildSendRequest(url, id, _identity, _fanId, Time, Сonstants.bodyForArtistsAndAlbums, TypeOfSendingElement.Artist);
        // The crumb has to be on the request before the real send, so this pre-flight execution
        // comes first.
        request = await AddOrUpdateCrumbParameter(request);
        var response = await _client.ExecuteAsync(request);
        if (!response.IsSuccessful)
        {
            throw new FailedHttpRequestException(response);
        }
    }

    /// <summary>
    /// Same flow as SendArtist, with the album item type.
    /// </summary>
    public async Task SendAlbum(string id, string url)
    {
        var request =
            RequestBuilder.RequestBuilder.BuildSendRequest(url, id, _identity, _fanId, Time, Сonstants.bodyForArtistsAndAlbums, TypeOfSendingElement.Album);
        request = await AddOrUpdateCrumbParameter(request);
        var response = await _client.ExecuteAsync(request);
        if (!response.IsSuccessful)
        {
            throw new FailedHttpRequestException(response);
        }
    }

    /// <summary>
    /// Same flow, but it posts to the collect endpoint with the track item type.
    /// </summary>
    public async Task SendTrack(string id, string url)
    {
        var request =
            RequestBuilder.RequestBuilder.BuildSendRequest(url, id, _identity, _fanId, Time, Сonstants.bodyForTracks, TypeOfSendingElement.Track);
        request = await AddOrUpdateCrumbParameter(request);
        var response = await _client.ExecuteAsync(request);
        if (!response.IsSuccessful)
        {
            throw new FailedHttpRequestException(response);
        }
    }

    /// <summary>
    /// Lists followed bands from following_bands and copies only the name into Title, so Id and Url
    /// stay null.
    /// </summary>
    public async Task<List<Artist>> GetArtists()
    {
        var response = await GetItems<ArtistsResponse>("https://bandcamp.com/api/fancollection/1/following_bands", $"{Time}:1");

        return response.Artists.Select(a => new Artist()
        {
            Title = a.Title
        }).ToList();
    }


    /// <summary>
    /// Loads the search page as HTML. ClassName is the whole class string, so only elements whose
    /// class is exactly "searchresult data-search" match, and extra or reordered classes are left
    /// out.
    /// </summary>
    private async Task<List<IElement>> Search(string itemName)
    {
        // The name is escaped for the query string.
        var request = new RestRequest("https://bandcamp.com/search?q=" + Uri.EscapeDataString(itemName));
        var response = await _client.ExecuteAsync(request);
        var document = await _parser.ParseDocumentAsync(response.Content);

        var search = new List<IElement>(document.All
                                                .Where(x => x.ClassName == "searchresult data-search"));
        return search;
    }

    /// <summary>
    /// Executes the request once on a separate RestClient and reads crumb from the JSON reply. It
    /// then sets the "crumb" parameter, replacing any earlier one, so the request is sent twice in
    /// total, counting the caller's send.
    /// </summary>
    private async Task<RestRequest> AddOrUpdateCrumbParameter(RestRequest request)
    {
        var response = await new RestClient().ExecuteAsync(request);
        var answer = IxmeRen.Shared.Json.JsonSerializer.Deserialize<FollowResponse>(response.Content);
        request.AddOrUpdateParameter("crumb", answer.Crumb, true);
        return request;
    }

    /// <summary>
    /// Posts fan_id, the given token as older_than_token and a count of 1000 as JSON, then returns
    /// the reply deserialized as T.
    /// </summary>
    private Task<T> GetItems<T>(string resource, string token)
    {
        var request = new RestRequest(resource, Method.Post)
                        .WithJsonBody(new Dictionary<string, object>()
                        {
                            { "fan_id", _fanId },
                            { "older_than_token", token },
                            { "count", 1000 }
                        });
        return RestSharpRequest.ApiActionAsync<T>(request, _client);
    }
    
    /// <summary>
    /// Scrapes the album page, reading each .title inside the first .track_list.
    /// </summary>
    private async Task<List<Track>> GetAlbumTracks(string url, string itemAlbum, string itemArtist)
    {
        var tracks = new List<Track>();

        var response = await _client.ExecuteAsync(new RestRequest(url));
        if (!response.IsSuccessful)
        {
            throw new FailedHttpRequestException(response);
        }
        var content = response.Content;
        foreach (var item in (await _parser.ParseDocumentAsync(content)).QuerySelector(".track_list").QuerySelectorAll(".title"))
        {

            string name = null;
            string duration = null;
            var _name = item.QuerySelector(".track-title");
            // Without a .track-title the name comes from the first span and the duration stays
            // null.
            if (_name==null)
            {
                name = item.QuerySelector("span").InnerHtml;
            }
            else
            {
                name = _name.InnerHtml;
                duration = item.QuerySelector(".time")?.InnerHtml;
                // The platform newline is stripped before trimming, so a value split across lines
                // collapses to one.
                duration = duration?.Replace(Environment.NewLine, "").Trim();
            }

            tracks.Add(new Track()
            {
                Title = name,
                Artist = itemArtist,
                Album = itemAlbum,
                Duration = duration
            });

        }

        return tracks;
    }
}
