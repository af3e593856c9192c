/*
 * Builds a playlist from a link in two steps. The link's last path segment fetches the details
 * from the REST API. The Spotify ID in those details then picks the embed page whose track rows
 * are scraped into songs, so the API call must come first.
 */
using System.Threading.Tasks;
using HtmlAgilityPack;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.Topsify.Models;
using IxmeRen.Lib.Topsify.Models.ResponseModels;
using RestSharp;

namespace IxmeRen.Lib.Topsify;

public class TopsifyParser
{
    public static async Task<Playlist> GetPlaylistAsync(string url)
    {
        // Takes the last path segment, so a link ending in /playlists/abc gives abc.
        var playlistId = new Uri(url).Segments.Last();

        var request = new RestRequest(
                TopsfiyConstants.BaseApiUrl + playlistId
            )
            .AddUrlSegment("playlistId", playlistId)
            .AddQueryParameter("territory", "us");

        var playlistDetails = await RestSharpRequest.ApiActionAsync<PlaylistInfo>(request);

        // Keeps only the text after the last colon, so a:b:xyz gives xyz.
        var spotifyId = playlistDetails.SpotifyId.Split(':').Last();

        var playlist = new Playlist
        {
            Songs = await GetSongsFromPlaylistIdAsync(spotifyId),
            PlaylistInfo = playlistDetails,
        };

        return playlist;
    }

    private static async Task<List<Song>> GetSongsFromPlaylistIdAsync(string id)
    {
        var website = new HtmlWeb();
        var document = await website.LoadFromWebAsync(TopsfiyConstants.BaseUrl + id);

        var songs = new List<Song>();

        // SelectNodes returns null when nothing matches, so a page without titles gives no songs.
        var titles = document.DocumentNode.SelectNodes(TopsfiyConstants.TitleXPath);
        var artists = document.DocumentNode.SelectNodes(TopsfiyConstants.ArtistXPath);
        var durations = document.DocumentNode.SelectNodes(TopsfiyConstants.DurationXPath);
        if (titles == null)
            return songs;

        // Titles set the song count; artists and durations are read at the same index, one of each
        // per row.
        for (var i = 0; i < titles.Count; i++)
        {
            songs.Add(new Song
            {
                Title = titles[i].InnerHtml,
                Artist = artists[i].InnerHtml,
                Duration = durations[i].InnerHtml,
            });
        }

        return songs;
    }
}
