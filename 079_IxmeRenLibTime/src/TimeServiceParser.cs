/*
 * Builds a playlist by loading a web page, reading its title, cover image and song headings
 * through fixed XPath paths, then filling each song's album, duration and genre from the Last.fm
 * track.getInfo service. ParsePageAsync drives the flow: GetName and GetArtist split each heading
 * into a name and an artist, then AppendInfo queries the service once per song, in list order and
 * one request at a time.
 */
using IxmeRen.Lib.Time.Models;
using HtmlAgilityPack;
using IxmeRen.Shared.Json;
using IxmeRen.Abstractions;
using System.Net.Http.Headers;
using System.Net.Http;

namespace IxmeRen.Lib.Time;

public class TimeServiceParser
{
    private const string API_KEY = "YOUR_LASTFM_API_KEY";
    private const string ROOT = "https://ws.audioscrobbler.com/";
    /// <summary>
    /// Absolute path tied to the page layout; if the markup changes, SelectNodes returns null and
    /// the playlist gets no songs.
    /// </summary>
    private const string PathToNodes = "//body/div[1]/div/main/div[2]/div[1]/div[3]/div/h2";
    private const string PathToImage = "//body/div[1]/div/main/div[2]/div[1]/div[1]/div/div[1]/figure/picture";

    public static Task<HtmlDocument> GetHtmlDocument(string url) => new HtmlWeb().LoadFromWebAsync(url);
    public static async Task<Playlist> ParsePageAsync(string url)
    {
        var playlist = new Playlist();

        var doc = await GetHtmlDocument(url);
        var parsedPage = doc.DocumentNode.SelectNodes(PathToNodes);
        
        playlist.PlaylistName = doc.DocumentNode?.SelectSingleNode("//title")?.InnerText;
        // Each null-conditional step leaves the image null when the picture, img element or src
        // attribute is missing.
        playlist.PlaylistImage = doc.DocumentNode?.SelectSingleNode(PathToImage)?.Element("img")?.Attributes["src"]?.Value;

        var songs = new List<Song>();
        foreach (var songRow in parsedPage ?? Enumerable.Empty<HtmlNode>())
        {
            songs.Add(new Song(GetName(songRow.InnerText), GetArtist(songRow.InnerText)));
        }

        // Lookup runs only after every heading is read, so the whole list is filled before it is
        // attached to the playlist.
        await AppendInfo(songs).ConfigureAwait(false);

        playlist.Songs = songs;

        return playlist;
    }

    /// <summary>
    /// Empty rows and rows without a comma come back unchanged; otherwise, for "0 -Hey, -Bob", it
    /// skips past the first space plus one more character to get "Hey, -Bob", then cuts at the
    /// comma to get "Hey".
    /// </summary>
    public static string GetName(string row)
    {
        if (row.Length > 0 && row.Contains(','))
        {
            string value = HtmlEntity.DeEntitize(row);
            value = value.Substring(value.IndexOf(' ') + 2);
            value = value.Substring(0, value.IndexOf(','));
            return value;
        }
        return row;
    }
    public static string GetArtist(string row)
    {
        if (row.Length > 0 && row.Contains(','))
        {
            string value = HtmlEntity.DeEntitize(row);
            // Skips the comma and the next two characters, so "0 -Hey, -Bob" yields "Bob".
            return value.Substring(value.IndexOf(',') + 3);
        }
        return row;
    }

    public static async Task AppendInfo(List<Song> songs)
    {
        using Downloader downloader = new();
        foreach (var song in songs)
        {
            // Names are escaped and null becomes empty, so spaces or ampersands stay inside their
            // query parameters.
            string url = $"{ROOT}2.0/?method=track.getInfo&api_key={API_KEY}&artist={Uri.EscapeDataString(song.Author ?? string.Empty)}&track={Uri.EscapeDataString(song.Name ?? string.Empty)}&format=json";
            var response = await downloader.DownloadStringAsync(url).ConfigureAwait(false);

            var rootObject = JsonSerializer.Deserialize<Rootobject>(response);
            var track = rootObject.Track;

            if (track is not null)
            {
                song.Album = track.Album?.ToString();
                if (track.Duration is not null)
                {
                    // Duration arrives as milliseconds in text: "215000" gives 03:35, and because
                    // only minutes and seconds are shown, 3700000 gives 01:40.
                    TimeSpan t = TimeSpan.FromMilliseconds(double.Parse(track.Duration));
                    song.Duration = t.ToString(@"mm\:ss");
                }
                else
                {
                    song.Duration = string.Empty;
                }
                // A missing or empty tag list leaves the genre empty.
                if (track.Toptags?.Tag?.Length > 0)
                {
                    song.Genre = track.Toptags?.Tag[0].Name;
                }
                else
                {
                    song.Genre = string.Empty;
                }
            }
            else
            {
                // With no track in the response, all three fields are set to empty.
                song.Album = string.Empty;
                song.Duration = string.Empty;
                song.Genre= string.Empty;
            }
        }
    }
}
