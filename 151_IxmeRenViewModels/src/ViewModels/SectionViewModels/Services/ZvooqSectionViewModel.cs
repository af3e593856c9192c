/*
 * Builds the Zvooq section around a ZvooqClient that SignInAsync logs in with the form's login and
 * password. The Playlists tab lists playlist previews. Opening one fetches the full playlist by
 * its numeric id and joins each track with that playlist's artist and release tables. Ids are kept
 * as strings in the shared models and are parsed back to int whenever the client needs them, and
 * each write method calls EnsureSignedInAsync first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Zvooq;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Zvooq (091, IxmeRen.Lib.Zvooq, the fuller of its two copies): signed in with the e-mail and password; the playlists
/// and their tracks, the search of tracks, playlists created and filled.
/// </summary>
public class ZvooqSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// Null until login succeeds. The tab loaders and search use it directly.
    /// </summary>
    private ZvooqClient _client;

    public ZvooqSectionViewModel() : base("Zvooq", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items((await _client.GetPlaylists())?.Playlists, ToPlaylist),
            async playlist =>
            {
                // int.Parse throws on a non-numeric id; ids set by ToPlaylist are
                // PlaylistId.ToString(), so they parse.
                var full = await _client.GetPlaylistById(int.Parse(playlist.Id));
                // The artist is x.Artist when set; otherwise each artist id is looked up as a
                // string key in full.ArtistInfo. An unknown id yields null, which string.Join
                // writes as empty, so ids 5 and 7 with only 5 known give "Name5, ". The album is
                // the first release whose Id equals the track's ReleaseId.
                return Tracks(full?.TrackInfo, x => Track(x.Name,
                    x.Artist ?? string.Join(", ", x.ArtistName?.Select(id => full.ArtistInfo.GetValueOrDefault(id.ToString())?.Name) ?? Enumerable.Empty<string>()),
                    full.ReleaseInfo?.FirstOrDefault(r => r.Id == x.ReleaseId)?.AlbumName, TimeConverter.GetTimeFromS(x.Duration), id: x.Id.ToString()));
            });
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm();

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new ZvooqClient();
        // The client is stored only after the login call returns, and the name shown is the
        // client's Username.
        await client.LoginToZvooq(Login(accountInfo), Password(accountInfo));
        _client = client;
        return client.Username;
    }

    public override bool CanSearch => true;

    /// <summary>
    /// Asks for 10 results per query. A null ArtistsName gives an empty artist.
    /// </summary>
    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.SearchTrack(query, 10), x => Track(x.Title, string.Join(", ", x.ArtistsName ?? new string[0]),
            x.Album, TimeConverter.GetTimeFromS(x.Duration), id: x.Id.ToString())), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Only the title is sent. The returned id is null when the response lacks PlaylistInfo.
        var created = await _client.CreatePlaylist(title);
        return CreatedPlaylist(created?.PlaylistInfo?.PlaylistId.ToString(), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // ToList parses every track Id before the request, so one non-numeric id throws before
        // anything is sent.
        await _client.AddTrackToPlaylist(int.Parse(playlist.Id), tracks.Select(x => int.Parse(x.Id)).ToList());
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // A null response or null list gives an empty result.
        return ((await _client.GetPlaylists())?.Playlists ?? new PlaylistInfo[0]).Select(ToPlaylist).ToList();
    }

    /// <summary>
    /// The playlist is built without an image or tracks.
    /// </summary>
    private static IxmeRenPlayList ToPlaylist(PlaylistInfo x) =>
        Playlist(x.PlaylistId.ToString(), x.Name, description: x.Description);
}
