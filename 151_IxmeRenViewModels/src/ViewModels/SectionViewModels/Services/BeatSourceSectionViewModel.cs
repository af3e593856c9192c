/*
 * Sign-in sends the login and password through a fresh AuthApi and keeps nothing it returns. The
 * one PlaylistApi instance then serves the tab, the picker list, playlist creation and adding
 * tracks, and each search makes its own SearchApi. A null playlist id from creation, or a false
 * result from adding, becomes an InvalidOperationException naming the section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.BeatSource.API;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// BeatSource (070, PlaylistApi): signed in with the user name and password (the API's token); the playlists with
/// their tracks, the search of tracks, playlists created and filled.
/// </summary>
public class BeatSourceSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// This single instance lives as long as the section and is shared by every playlist read and
    /// write below.
    /// </summary>
    private readonly PlaylistApi _playlists = new();

    public BeatSourceSectionViewModel() : base("BeatSource", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _playlists.GetAsync(),
            x => Playlist(x.Id, x.Title, x.ImageLink, x.Description, tracks: Tracks(x.AllTracks, ToTrack))));
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm("User name");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // Whatever LoginAsync produces is not read here; the account name shown is the typed
        // login.
        await new AuthApi().LoginAsync(Login(accountInfo), Password(accountInfo));
        return Login(accountInfo);
    }

    public override bool CanSearch => true;

    /// <summary>
    /// A new SearchApi is made for each query rather than kept in a field.
    /// </summary>
    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await new SearchApi().SearchTracksAsync(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        var id = await _playlists.CreateAsync(title);
        // A null id throws here instead of creating a playlist entry with no id.
        return CreatedPlaylist(id ?? throw new InvalidOperationException($"{Name} did not create the playlist."), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // All track ids go in one call, so a false result reports the whole batch as not added.
        if (!await _playlists.AddTracksAsync(playlist.Id, tracks.Select(x => x.Id)))
        {
            throw new InvalidOperationException($"{Name} did not add the tracks to {playlist.Title}.");
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // A null answer becomes an empty list, so the picker shows no playlists instead of
        // failing.
        return (await _playlists.GetAsync() ?? new()).Select(x => Playlist(x.Id, x.Title, x.ImageLink, x.Description)).ToList();
    }

    private static IxmeRenTrack ToTrack(Lib.BeatSource.Model.Track x)
    {
        // Duration is passed as the model gives it, with no seconds conversion. A missing genre or
        // release date becomes an empty string.
        var track = Track(x.Title, x.Artist, duration: x.Duration, image: x.ImageLink, id: x.Id);
        track.Genre = x.Genre ?? string.Empty;
        track.Year = x.ReleaseDate ?? string.Empty;
        return track;
    }
}
