/*
 * Lists, creates and extends the current user's playlists through the request helper, sending the
 * user's token with each call. Listing keeps only playlists with a positive duration, then loads
 * each one's tracks in parallel through recursive paging of 200 items per request. Creation posts
 * a new playlist seeded with one track. When no keyed playlist comes back, it waits ten seconds,
 * re-reads the list and picks an empty-duration playlist whose title matches the encoded name.
 */
using System.Web;
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.PlaylistModels;
using IxmeRen.Lib.Plex.Models.TrackModels;
using IxmeRen.Lib.Plex.Request;
using IxmeRen.Shared.Json;

namespace IxmeRen.Lib.Plex.API;

public sealed class PlaylistAPI(UserContainer container) : ApiBase(container)
{
    public async Task<List<Playlist>> GetAsync()
    {
        var parameters = new Dictionary<string, string>()
        {
            {"X-Plex-Token", CurrentUser.AuthToken }
        };

        var result = await Request.Request.GetAsync(EndPoints.GetPlaylists, parameters);

        var playlists = new List<Playlist>();

        if (string.IsNullOrEmpty(result))
        {
            return playlists;
        }

        // Playlists with zero duration are dropped here, so empty playlists never appear in the
        // result.
        playlists = JsonSerializer.Deserialize<RootPlaylists>(result).MediaContainer.Playlist
            .Where(x => x.Duration > 0).ToList();

        var tasks = playlists.Select(x => GetPlaylistTracks(x.Key));
        
        // Task.WhenAll returns results in task order, so data[i] holds the tracks of playlists[i].
        var data = await Task.WhenAll(tasks);
        
        for (var i = 0; i < playlists.Count; i++)
        {
            playlists[i].Tracks.AddRange(data[i]);
        }

        return playlists;
    }

    public async Task<bool> AddAudioAsync(string playlistId, string audioId)
    {
        var parameters = new Dictionary<string, string>
        {
            { "uri", $"{EndPoints.AddTrackUri}{audioId}" },
            { "X-Plex-Token", CurrentUser.AuthToken }
        };

        var result = await Request.Request.PutAsync($"{EndPoints.MusicProvider}{playlistId}",  parameters);

        // Any non-empty response body counts as success; its content is not inspected.
        return !string.IsNullOrEmpty(result);
    }

    public async Task<Playlist> CreateAsync(string name, string audioId)
    {
        var parameters = new Dictionary<string, string>
        {
            { "uri", $"{EndPoints.AddTrackUri}{audioId}" },
            { "title", HttpUtility.HtmlEncode(name.Trim()) },
            { "smart", "0" },
            { "type", "audio" },
            { "X-Plex-Token", CurrentUser.AuthToken }
        };

        var result = await Request.Request.PostAsync(EndPoints.GetPlaylists, parameters);

        var value = new Playlist();

        if (!string.IsNullOrEmpty(result))
        {
            value = JsonSerializer.Deserialize<RootPlaylists>(result).MediaContainer.Playlist.FirstOrDefault();
        }

        if (string.IsNullOrEmpty(value?.Key))
        {
            value = await CreateErrorAsync(name);
        }

        return value;
    }

    private async Task<Playlist> CreateErrorAsync(string name)
    {
        var parameters = new Dictionary<string, string>() { { "X-Plex-Token", CurrentUser.AuthToken } };

        await Task.Delay(TimeSpan.FromSeconds(10));

        var result = await Request.Request.GetAsync(EndPoints.GetPlaylists, parameters);

        var value = new List<Playlist>();

        if (!string.IsNullOrEmpty(result))
        {
            // Only playlists with a duration below 1 are searched, which is the set GetAsync
            // filters out.
            value = JsonSerializer.Deserialize<RootPlaylists>(result).MediaContainer.Playlist.Where(x => x.Duration < 1).ToList();
        }
        
        // Returns null when nothing matches, including when the listing response is empty.
        return value.FirstOrDefault(x => Contains.Check(x.Title, HttpUtility.HtmlEncode(name.Trim())));
    }

    /// <summary>
    /// Fetches one page at start and recurses for the next one, carrying count as the running
    /// total. Example: TotalSize 450 with pages of 200 gives calls at start 0, 200 and 400,
    /// bringing count to 200, 400 and 450; the last call stops and each level appends its page.
    /// </summary>
    private async Task<List<Track>> GetPlaylistTracks(string playlistId, int start = 0, int size = 200, int count = 0)
    {
        var parameters = new Dictionary<string, string>()
        {
            { "X-Plex-Container-Start", start.ToString() },
            { "X-Plex-Container-Size", size.ToString() },
            { "X-Plex-Token", CurrentUser.AuthToken }
        };

        var result = await Request.Request.GetAsync($"{EndPoints.MusicProvider}{playlistId}", parameters);

        var tracks = new List<Track>();

        if (string.IsNullOrEmpty(result))
        {
            return tracks;
        }
        
        var container = JsonSerializer.Deserialize<RootTracks>(result).MediaContainer;

        tracks.AddRange(container.Track);

        count += tracks.Count;

        // Returning container.Track here gives only the current page, which is all of tracks at
        // this point. A page reporting no items ends the paging as well.
        if (container.TotalSize <= count || container.Size <= 0)
        {
            return container.Track;
        }

        tracks.AddRange(await GetPlaylistTracks(playlistId, start + container.Size, size, count));

        return tracks;
    }
}
