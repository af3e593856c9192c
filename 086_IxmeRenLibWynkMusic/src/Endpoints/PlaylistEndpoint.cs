/*
 * Gathers the user's own and followed playlists with their tracks, and creates new playlists.
 * Lists of own playlists and followed items come from signed requests. The tracks of each playlist
 * are then paged separately: own playlists from the usercontent host with a signature, followed
 * ones from the content host without one. Every playlist's tracks are fetched one after another.
 * The signed string must repeat the path and query of the URI exactly, so the two are built
 * together on each page.
 */
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Lib.WynkMusic.Endpoints.Abstractions;
using IxmeRen.Lib.WynkMusic.Model;
using IxmeRen.Lib.WynkMusic.Model.RequestModels;
using IxmeRen.Lib.WynkMusic.Model.ResponseModels;
using IxmeRen.Shared.Json;
using RestSharp;

namespace IxmeRen.Lib.WynkMusic.Endpoints;

public class PlaylistEndpoint : BaseEndpoint, IPlaylistEndpoint
{
    public PlaylistEndpoint(UserInfo userInfo) : base(userInfo)
    {
    }

    private async Task<Playlist> GetMyPlaylistByIdAsync(string id)
    {
        var tracks = new List<Track>();
        var offset = 0;

        string methodHMACSHA1;
        string title;
        int count;

        do
        {
            // Same path, query and parameter order as the URI below; any change to one must be
            // made to the other or the signature will not match.
            methodHMACSHA1 = $"GET/usercontent/v4/user/playlist?playlistId={id}" +
                             $"&count={CountTracksOnPage}&offset={offset}" +
                             "&lang=en";
            var uri = new Uri("https://usercontent.wynk.in/usercontent/v4/user/playlist?" +
                              "playlistId=" + id + $"&count={CountTracksOnPage}&offset={offset}" + "&lang=en");

            var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

            var responce = await WynkApiClient.ApiActionAsync<PlaylistResponseModel>(uri, Method.Get,
                GetHeaders(signature)).ConfigureAwait(false);

            count = responce.Total;
            title = responce.Title;

            tracks.AddRange(ConvertToListOfTracks(responce.Items));
            offset += CountTracksOnPage;
        } while (count >= offset);

        return new Playlist
        {
            Id = id,
            Title = title,
            AllTracks = tracks
        };
    }

    private async Task<Playlist> GetFollowedPlaylistByIdAsync(string id, string type)
    {
        var songs = new List<SongResponseModel>();
        var offset = 0;

        string? title;
        int count;

        do
        {
            // Type comes from the follows list entry, so each followed item is requested with its
            // own type.
            var uri =
                new Uri(
                    $"https://content.wynk.in/music/v3/content?id={id}&type={type}&count={CountTracksOnPage}&offset={offset}" +
                    "&contentLangs=en");
            var responce = await WynkApiClient.ApiActionAsync<PlaylistResponseModel>(uri, Method.Get).ConfigureAwait(false);

            count = responce.Total;
            title = responce.Title;

            songs.AddRange(responce.Items);
            offset += CountTracksOnPage;
        } while (count >= offset);
        
        // The artist name is taken from the subtitle text before the first " - ": "Singer A -
        // Hits" gives "Singer A". A null subtitle or one with no text makes the split fail; that
        // song is left with its deserialized artist.
        foreach (var song in songs)
        {
            try
            {
                song.Artist = new ArtistResponseModel
                {
                    Title = song.Subtitle.Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries)[0]
                };
            }
            catch
            {
                // ignored;
            }
        }

        return new Playlist
        {
            Id = id,
            Title = title,
            AllTracks = new List<Track>(ConvertToListOfTracks(songs))
        };
    }

    public async Task<string> CreatePlaylistAsync(string title, IEnumerable<Track> tracks)
    {
        if (title == null)
            throw new ArgumentNullException(nameof(title));

        var songsIdRequest = new AddSongsRequestModel
        {
            IsPublic = false,
            Pid = $"{UserInfo.UserId}_{Guid.NewGuid()}{Guid.NewGuid()}",
            Title = title,
            SongsId = tracks.Select(i => i.Id).ToList()
        };

        var body = JsonSerializer.Serialize(new[] { songsIdRequest });

        // The signature covers the method, path and the serialized one-element array, joined with
        // no separator.
        var methodHMACSHA1 = "POST/usercontent/v4/user/user-playlist" + body;
        var uri = new Uri("https://usercontent.wynk.in/usercontent/v4/user/user-playlist");

        var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

        // The response is not read; success is assumed when no exception is thrown.
        await WynkApiClient.ApiActionAsync<SearchResultResponseModel>(uri, Method.Post,
            new[] { songsIdRequest }, GetHeaders(signature)).ConfigureAwait(false);

        return songsIdRequest.Pid;
    }

    /// <summary>
    /// Own playlists first, then followed ones; the second set is fetched only after the first has
    /// fully loaded.
    /// </summary>
    public async Task<IEnumerable<Playlist>> GetAllPlaylistsAsync()
    {
        var playlist = new List<Playlist>();
        playlist.AddRange(await GetMyPlaylistsAsync());
        playlist.AddRange(await GetFollowedPlaylistsAsync());
        return playlist;
    }

    public async Task<IEnumerable<Playlist>> GetFollowedPlaylistsAsync()
    {
        const string methodHMACSHA1 = "GET/graph/v4/followed/all";
        var uri = new Uri("https://graph.wynk.in/graph/v4/followed/all");

        var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

        var responce = await WynkApiClient.ApiActionAsync<AllFollowsResponseModel>(uri, Method.Get,
            GetHeaders(signature)).ConfigureAwait(false);

        // A follows response without a playlist list fails here instead of returning an empty
        // result.
        if (responce.Playlist == null)
            throw new ArgumentNullException(nameof(responce.Playlist));

        var playlists = new List<Playlist>();
        foreach (var playlist in responce.Playlist)
            playlists.Add(await GetFollowedPlaylistByIdAsync(playlist.Id, playlist.Type));

        return playlists;
    }

    public async Task<IEnumerable<Playlist>> GetMyPlaylistsAsync()
    {
        var myPlaylistsResponce = new List<PlaylistResponseModel>();
        var offset = 0;

        int count;

        do
        {
            var methodHMACSHA1 = "GET/usercontent/v4/user/playlists?" +
                                 $"count={CountPlaylistsOnPage}" +
                                 $"&offset={offset}";
            var uri = new Uri("https://usercontent.wynk.in/usercontent/v4/user/playlists?" +
                              $"count={CountPlaylistsOnPage}" + $"&offset={offset}");

            var signature = HMACSHA1(methodHMACSHA1, UserInfo.AccessToken);

            var responce = await WynkApiClient.ApiActionAsync<MyPlaylistsResponseModel>(uri, Method.Get,
                GetHeaders(signature)).ConfigureAwait(false);

            count = responce.Total;
            var pl = responce.Items ?? new List<PlaylistResponseModel>();

            myPlaylistsResponce.AddRange(pl);
            offset += CountPlaylistsOnPage;
        } while (count > myPlaylistsResponce.Count);

        var playlists = new List<Playlist>();
        foreach (var myPlaylist in myPlaylistsResponce)
            playlists.Add(await GetMyPlaylistByIdAsync(myPlaylist.Id));

        return playlists;
    }
}
