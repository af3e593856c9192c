/*
 * Builds the Tidal section: the constructor registers tabs whose loaders read from _session, and
 * SignInAsync sets _session once a client built from the saved credentials has loaded the user.
 * CreateLoginForm starts a device sign-in in the background and subscribes to AuthReceived, whose
 * handler saves the credentials as JSON in a new AccountInfo and passes it to AuthorizeAsync, the
 * same callback the form receives. The write methods and GetPlaylistsAsync call
 * EnsureSignedInAsync before using _session, while the tab loaders and search use it directly and
 * so depend on a finished sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Tidl.Methods;
using IxmeRen.Lib.Tidl.Models.Dto;
using IxmeRen.Lib.Tidl.Models.Oauth2;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using Newtonsoft.Json;
using Tidl.Methods;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Tidal (046): signed in by the device code in the browser (OpenTidlAuthClient opens the verification page and polls
/// for the credentials, which the account keeps); the playlists, albums, tracks and artists of the collection, the
/// search of tracks, playlists created and filled.
/// </summary>
public class TidalSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// The AuthReceived handler saves the credentials under this key and SignInAsync reads them
    /// back from it, so both must use the same name.
    /// </summary>
    private const string CredentialsKey = "Credentials";

    /// <summary>
    /// Null until SignInAsync succeeds.
    /// </summary>
    private OpenTidlSession _session;

    public TidalSectionViewModel() : base("Tidal", true)
    {
        SetLogo(LogoStyleKey.Tidal, LeftSideBarLogoKey.Tidal);
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _session.GetUserPlaylistPreviews(), ToPlaylist),
            async playlist => Tracks(await _session.GetPlaylistTracks(playlist.Id), ToTrack));
        // A Year of 0 is passed as null rather than "0", so 2014 shows as "2014" and 0 shows as no
        // year; the cover is the first cover art, or null when there is none.
        AddTab(AppTabs.Albums, MediaItemKind.Albums,
            async () => Items(await _session.GetUserAlbumPreviews(),
                x => Album(x.Id, x.Title, x.Artist, x.CoverArts.FirstOrDefault(), x.Year == 0 ? null : x.Year.ToString())),
            async album => Tracks(await _session.GetAlbumTracks(album.Id), ToTrack));
        AddTracksTab(AppTabs.Tracks, async () => Tracks(await _session.GetUserTracks(), ToTrack));
        AddTab(AppTabs.Artists, MediaItemKind.Artists,
            async () => Items(await _session.GetUserArtists(), x => Artist(x.Title, x.ProfileArts.FirstOrDefault(), x.Id)));
    }

    protected override string HelpPageKey => "TidalHelpPage";

    /// <summary>
    /// The device code's page opens in the browser, and the credentials come once the user has confirmed it there.
    /// </summary>
    protected override LoginViewModelBase CreateLoginForm()
    {
        var auth = new OpenTidlAuthClient();
        // The handler runs on the UI thread, leaves the login page and then authorizes with an
        // account that holds only the serialised credentials.
        auth.AuthReceived += (_, credentials) => OnUiThreadAsync(() =>
        {
            var accountInfo = new AccountInfo();
            accountInfo.SaveCred(CredentialsKey, JsonConvert.SerializeObject(credentials));
            GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
            return AuthorizeAsync(accountInfo);
        });
        // The task is discarded so the form is returned at once; its errors are handled inside
        // StartDeviceSignInAsync.
        _ = StartDeviceSignInAsync(auth);
        return WithHelp(new ExternalWebPageLoginViewModel(Name, "https://link.tidal.com", AuthorizeAsync, () =>
        {
            // Closing the form stops the auth client.
            auth.Stop();
            return Task.CompletedTask;
        }));
    }

    private async Task StartDeviceSignInAsync(OpenTidlAuthClient auth)
    {
        try
        {
            // The browser is opened before polling starts, so if opening throws, Start is never
            // called.
            await auth.OpenBrowserAsync();
            auth.Start();
        }
        catch (Exception exception)
        {
            // The client is stopped on any failure, and the error is shown on the UI thread before
            // the login page is left.
            auth.Stop();
            await OnUiThreadAsync(() =>
            {
                ShowError(exception.Message);
                GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
                return Task.CompletedTask;
            });
        }
    }

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // Rebuilds the Credentials from the JSON that the AuthReceived handler wrote.
        var credentials = JsonConvert.DeserializeObject<Credentials>(Required(Cred(accountInfo, CredentialsKey), "Tidal credentials"));
        var client = new OpenTidlClient(credentials);
        // The user is loaded before _session is assigned, so a failing load leaves _session
        // unchanged.
        var user = await client.LoadUserAsync();
        _session = new OpenTidlSession(client);
        // The display name is the username, else the e-mail, else the section's Name.
        return user?.UserAttributes?.Username ?? user?.UserAttributes?.Email ?? Name;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _session.SearchTracks(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        // A null description is sent as an empty string.
        return ToPlaylist(await _session.CreatePlaylist(title, description ?? string.Empty));
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // The tracks' Id values are sent unchanged, so they have to be Tidal ids, such as the ones
        // ToTrack sets.
        await _session.AddPlaylistTracks(playlist.Id, tracks.Select(x => x.Id));
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // ToList runs the mapping once, so the result is not re-enumerated against the session.
        return (await _session.GetUserPlaylistPreviews()).Select(ToPlaylist).ToList();
    }

    private static IxmeRenPlayList ToPlaylist(TidalPlaylistPreviewDto x) =>
        Playlist(x.Id, x.Title, x.CoverArts.FirstOrDefault(), x.Description);

    private static IxmeRenTrack ToTrack(TidalTrackDto x) => Track(x.Title, x.Artist, x.Album,
        TimeConverter.GetTimeFromTS(x.Duration), x.CoverArts.FirstOrDefault(), x.Id);
}
