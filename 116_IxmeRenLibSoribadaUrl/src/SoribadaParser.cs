/*
 * Turns a Soribada page URL into a Playlist. It matches keywords in the URL, takes an id or chart
 * name from it, and calls the matching fetch method. Each fetch builds a RestSharp request from a
 * base URL and an Endpoints path, and sends it through RestSharpRequest.ApiActionAsync as a
 * SoribadaResponse. It then copies the name, image and songs from the inner body into a new
 * Playlist. Playlist requests go to the www API base and all others to the sbapi base; the class
 * keeps no state between calls.
 */
using System.Runtime.CompilerServices;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.SoribadaUrl.Constants;
using IxmeRen.Lib.SoribadaUrl.Enums;
using IxmeRen.Lib.SoribadaUrl.Models;
using IxmeRen.Lib.SoribadaUrl.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.SoribadaUrl;

public static class SoribadaParser
{
    private const string SoribadaApiUrl = "https://www.soribada.com/api/";

    private const string SbApiUrl = "https://sbapi.soribada.com/";

    public static async Task<Playlist> GetPlaylistAsync(string url)
    {
        // Parsing up front means a malformed or relative url throws here, before any keyword
        // check.
        Uri uri = new(url);

        // Keywords are tested against the whole URL string in this order, so a URL containing both
        // "album" and "artist" takes the album branch.
        if (url.Contains(ParsingConstants.PlaylistEndpointKeyword))
        {
            // The last path segment is used unchanged; unlike the artist and genre branches, no
            // slash is stripped.
            string playlistId = uri.Segments.Last();
            return await GetPlaylistByIdAsync(playlistId);
        }

        if (url.Contains(ParsingConstants.AlbumEndpointKeyword))
        {
            string albumId = uri.Segments.Last();
            return await GetAlbumTracksAsync(albumId);
        }

        if (url.Contains(ParsingConstants.ArtistEndpointKeyword))
        {
            // Segments keep their trailing slash, so for /a/b/c/ the entry at index 3 is "c/" and
            // becomes "c"; shorter paths throw IndexOutOfRangeException.
            string artistId = uri.Segments[3].Replace("/", string.Empty);
            return await GetArtistTracksAsync(artistId);
        }

        if (url.Contains(ParsingConstants.GenreEndpointKeyword))
        {
            string genreId = uri.Segments[3].Replace("/", string.Empty);
            return await GetGenrePlaylistAsync(genreId);
        }

        if (url.Contains(ParsingConstants.ChartEndpointKeyword))
        {
            // Array.Find returns the first ChartKeywords entry contained in the URL, e.g. "weekly"
            // for a URL ending /weekly; with none found the realtime chart is fetched.
            string? chartType = Array.Find(ParsingConstants.ChartKeywords, url.Contains);
            return chartType is not null
                ? await GetChartPlaylistAsync(chartType)
                : await GetChartPlaylistAsync(ChartType.Realtime);
        }

        throw new WrongUrlException("Unsupported url", url);
    }

    private static async Task<Playlist> GetPlaylistByIdAsync(string id)
    {
        RestRequest request = new RestRequest(SoribadaApiUrl + Endpoints.GetPlaylistByIdEndpoint)
            .AddQueryParameter("pid", id);
        SoribadaApiResponse? response = (await RestSharpRequest.ApiActionAsync<SoribadaResponse>(request))
            .SoribadaApiResponse;

        Playlist playlist = new()
        {
            Name = response.PlaylistInfo.PlaylistName,
            ImageUrl = response.PlaylistInfo.AlbumImages?.First().Url,
            Tracks = response.Songs.Song
        };

        return playlist;
    }

    private static async Task<Playlist> GetAlbumTracksAsync(string id)
    {
        RestRequest request = new RestRequest(SbApiUrl + Endpoints.GetAlbumByIdEndpoint).AddUrlSegment("id", id);
        SoribadaApiResponse? response = (await RestSharpRequest.ApiActionAsync<SoribadaResponse>(request))
            .SoribadaApiResponse;

        Playlist playlist = new()
        {
            Name = response.Album.Name,
            ImageUrl = response.Album.Pictures.Picture[4].Url,
            Tracks = response.Album.Songs.Song
        };

        return playlist;
    }

    private static async Task<Playlist> GetArtistTracksAsync(string id)
    {
        RestRequest request = new RestRequest(SbApiUrl + Endpoints.GetArtistsTracksEndpoint)
            .AddUrlSegment("id", id);
        SoribadaApiResponse? response = (await RestSharpRequest.ApiActionAsync<SoribadaResponse>(request))
            .SoribadaApiResponse;

        Playlist playlist = new()
        {
            Name = response.Songs.Song.First().Artists.Artist.Last().Name,
            Tracks = response.Songs.Song
        };

        return playlist;
    }

    public static Task<Playlist> GetChartPlaylistAsync(ChartType chartType)
    {
        // Maps each enum value to the same lowercase string the URL keywords use; an undefined
        // cast value throws SwitchExpressionException.
        string chartTypeStr = chartType switch
        {
            ChartType.Realtime => "realtime",
            ChartType.Daily => "daily",
            ChartType.Weekly => "weekly",
            ChartType.Monthly => "monthly",
            _ => throw new SwitchExpressionException(chartType)
        };

        return GetChartPlaylistAsync(chartTypeStr);
    }

    /// <summary>
    /// Shared by the URL path and the public enum overload; the chart string is both the URL
    /// segment and the playlist name.
    /// </summary>
    private static async Task<Playlist> GetChartPlaylistAsync(string chartType)
    {
        RestRequest restClient = new RestRequest(SbApiUrl + Endpoints.GetChartTracksEndpoint)
            .AddUrlSegment("chartType", chartType);
        SoribadaApiResponse? response = (await RestSharpRequest.ApiActionAsync<SoribadaResponse>(restClient))
            .SoribadaApiResponse;

        Playlist playlist = new()
        {
            Name = chartType,
            Tracks = response.Songs.Song
        };

        return playlist;
    }

    private static async Task<Playlist> GetGenrePlaylistAsync(string id)
    {
        RestRequest request = new RestRequest(SbApiUrl + Endpoints.GetGenreTracksEndpoint).AddUrlSegment("id", id);
        SoribadaApiResponse? response = (await RestSharpRequest.ApiActionAsync<SoribadaResponse>(request))
            .SoribadaApiResponse;

        Playlist playlist = new()
        {
            Name = response.Songs.Related.Name,
            Tracks = response.Songs.Song
        };

        return playlist;
    }
}
