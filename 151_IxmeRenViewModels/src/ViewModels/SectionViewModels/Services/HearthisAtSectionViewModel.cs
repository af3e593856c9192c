/*
 * Sign-in checks the boolean result of AuthorizationAsync and throws on false, before the client
 * is kept. The client's Playlist and Tracks parts serve the tabs, search, playlist creation,
 * adding tracks and the picker. CreatePlaylist gives back no id, so CreatePlaylistAsync lists the
 * playlists again and takes a title match. Tracks are added one request at a time, and
 * cancellation is checked between requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.HearthisAt;
using IxmeRen.Lib.HearthisAt.Models;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// hearthis.at (094): signed in with the e-mail and password; the playlists with their tracks and the liked tracks,
/// the search of tracks, playlists created (found again by their title, since the client gives no id) and filled.
/// </summary>
public class HearthisAtSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// This is null until a sign-in succeeds.
    /// </summary>
    private HearthisAtClient _client;

    public HearthisAtSectionViewModel() : base("hearthis.at", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.Playlist.GetPlaylistsAsync(), ToPlaylist));
        AddTracksTab(AppTabs.LikedTracks, async () => Tracks(await _client.Tracks.GetLikedTracks(), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm();

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new HearthisAtClient();
        // A false result throws, so `_client` is never set to a client that was refused.
        if (!await client.AuthorizationAsync(Login(accountInfo), Password(accountInfo)))
        {
            throw new InvalidOperationException("hearthis.at did not accept the e-mail and password.");
        }

        _client = client;
        return Login(accountInfo);
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.Tracks.SearchTrack(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        await _client.Playlist.CreatePlaylist(title);
        // The title must match exactly. If several playlists share the title, the last one in the
        // returned order is taken, and no match throws naming the title.
        var created = (await _client.Playlist.GetPlaylistsAsync()).LastOrDefault(x => x.Title == title);
        return CreatedPlaylist(created?.Id ?? throw new InvalidOperationException($"{Name} did not create {title}."), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        foreach (var track in tracks)
        {
            token.ThrowIfCancellationRequested();
            // The track id comes first and the playlist id second. Tracks added before a cancel or
            // a failure stay in the playlist.
            await _client.Playlist.AddTrackToPlaylist(track.Id, playlist.Id);
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _client.Playlist.GetPlaylistsAsync()).Select(x => Playlist(x.Id, x.Title, x.ArtworkUrl)).ToList();
    }

    /// <summary>
    /// The arguments are placed by position: the image, the description, the permalink as url, the
    /// owner's user name, then the mapped tracks.
    /// </summary>
    private static IxmeRenPlayList ToPlaylist(Playlist x) => Playlist(x.Id, x.Title, x.ArtworkUrl, x.Description,
        x.PermalinkUrl, x.User?.Username, Tracks(x.Tracks, ToTrack));

    private static IxmeRenTrack ToTrack(Track x)
    {
        // A track with no User gets a null artist, and its duration is converted from seconds.
        var track = Track(x.Title, x.User?.Username, duration: TimeConverter.GetTimeFromS(x.Duration), image: x.ArtworkUrl,
            id: x.Id, url: x.PermalinkUrl);
        track.Genre = x.Genre ?? string.Empty;
        return track;
    }
}
