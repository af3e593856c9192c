/*
 * Connects a section to a media server through a client that the given factory makes. The sign-in
 * builds a new client, authorizes it with the account's user, password and address, and keeps it
 * only once that succeeds. Every tab and playlist command gets the client through ApiAsync, which
 * calls EnsureSignedInAsync first, and maps the server's models to the app's tracks, playlists,
 * albums and artists. Track search asks the client to fetch the server's tracks once per sign-in,
 * tracked by a flag that each sign-in resets, then ranks the client's matches by fuzzy similarity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Emby.Core;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;

/// <summary>
/// An Emby or Jellyfin server (013 through 050's EmbyApi or 066's JellyfinApi): signed in to with the server's
/// address (host:port), the user and the password (several accounts kept, as a writing service's); its playlists,
/// albums, artists, tracks and favourite tracks as tabs; searched in its tracks, read once after the sign-in; playlists
/// created and filled there.
/// </summary>
public partial class EmbyJellyfinSectionViewModel : SectionViewModelBase
{
    private const string FormClass = "EmbyForm";
    /// <summary>
    /// Called on every sign-in, so each sign-in authorizes a client of its own instead of reusing
    /// the last one.
    /// </summary>
    private readonly Func<BaseApi> _createApi;
    private readonly string _helpPageKey;
    /// <summary>
    /// Null until a sign-in succeeds, and null again after SignOutAsync.
    /// </summary>
    private BaseApi _api;
    /// <summary>
    /// Set after the first search fetches the server's tracks; SignInAsync clears it so the next
    /// account's tracks are fetched again.
    /// </summary>
    private bool _areTracksFetched;

    public EmbyJellyfinSectionViewModel(string name, Func<BaseApi> createApi, string helpPageKey)
        : base(name, ServicesGroupKind.MediaServers)
    {
        _createApi = createApi;
        _helpPageKey = helpPageKey;
        ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
        InitializationManager = new MultiAccountManagerViewModel(this);
        // Albums and artists fall back to an empty list when the endpoint returns null; playlists,
        // tracks and favourites are used as returned.
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => (await (await ApiAsync()).PlaylistEndpoint.GetPlaylists()).Select(ToPlaylist));
        AddTab(AppTabs.Albums, MediaItemKind.Albums,
            async () => (await (await ApiAsync()).AlbumEndpoint.GetAlbums() ?? new List<Album>()).Select(ToAlbum));
        AddTab(AppTabs.Artists, MediaItemKind.Artists,
            async () => (await (await ApiAsync()).ArtistEndpoint.GetArtists() ?? new List<Artist>()).Select(ToArtist));
        AddTab(AppTabs.Tracks, MediaItemKind.Tracks, async () => (await (await ApiAsync()).TrackEndpoint.GetAllTracks()).Select(ToTrack));
        // Favourites shows tracks, so it uses the Tracks kind like the tracks tab.
        AddTab(AppTabs.Favorites, MediaItemKind.Tracks,
            async () => (await (await ApiAsync()).TrackEndpoint.GetFavoriteTracks()).Select(ToTrack));
    }

    public override bool CanSearch => true;

    public override bool CanCreatePlaylist => true;

    protected override LoginViewModelBase CreateLoginForm()
    {
        var form = new CredsFormLoginViewModel(Name, AuthorizeAsync)
        {
            FormClass = FormClass,
            LoginPlaceholder = "User name",
            PasswordPlaceholder = "Password"
        };
        form.ServiceHelp.HelpPageKey = _helpPageKey;
        return form;
    }

    /// <summary>
    /// Signs in with the form's user, password and address (the server's refusal, such as "Bad credentials", is
    /// the error); the account is shown by its user.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // Each credential is looked up by the form's own key first, then by the common key. For
        // example, credentials holding only AuthKeys.Login = "u" give "u". With neither key
        // present, an empty string is sent.
        var login = Credential(accountInfo, "Username", AuthKeys.Login);
        var api = _createApi();
        await api.AuthorizationAsync(new AuthorizationData(login, Credential(accountInfo, "Pw", AuthKeys.Password),
            Credential(accountInfo, "Socket", AuthKeys.Ip)));
        // The new client replaces the old one only after AuthorizationAsync returns without
        // throwing. A failed sign-in leaves the earlier client in place.
        _api = api;
        _areTracksFetched = false;
        // The returned login is the name the account is shown by.
        return login;
    }

    /// <summary>
    /// The client, signed in with the current account where it isn't yet (an account restored at the start).
    /// </summary>
    private async Task<BaseApi> ApiAsync()
    {
        await EnsureSignedInAsync();
        return _api;
    }

    /// <summary>
    /// Only the client is dropped; _areTracksFetched is cleared by the next SignInAsync.
    /// </summary>
    protected override Task SignOutAsync()
    {
        _api = null;
        return Task.CompletedTask;
    }

    /// <summary>
    /// The server's tracks whose title and artists answer the track's, the closest first.
    /// </summary>
    public override async Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token)
    {
        // If FetchLocalTracks throws, the flag stays false and the next search tries the fetch
        // again.
        if (!_areTracksFetched)
        {
            await (await ApiAsync()).TrackEndpoint.FetchLocalTracks();
            _areTracksFetched = true;
        }

        // Trim drops the space left by an empty part: Title "Song" with an empty Artist gives the
        // query "Song".
        var query = (track.Title + " " + track.Artist).Trim();
        // Search returns the client's matches. Each match is scored by comparing the query with
        // its name plus its joined artists, and the highest score comes first.
        return (await ApiAsync()).TrackEndpoint.Search(query)
            .OrderByDescending(x => FuzzyStringSimilarity.CalculateFuzzyEqualValue(query, x.Name + " " + JoinManager.JoinArtists(x.Artists)))
            .Select(ToTrack).ToList();
    }

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        // The playlist is created on the server with no tracks. The description is kept only on
        // the returned object and is not sent to the server.
        var playlist = await (await ApiAsync()).PlaylistEndpoint.CreatePlaylist(title, new List<string>());
        return new IxmeRenPlayList { Id = playlist.Id, Title = title, Description = description };
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        // The playlist's current track ids are read from the server and passed together with the
        // new ids.
        var current = (await (await ApiAsync()).TrackEndpoint.GetTracksByPlaylistId(playlist.Id)).Select(x => x.Id).ToList();
        await (await ApiAsync()).PlaylistEndpoint.AddTracksToPlaylist(playlist.Id, current, tracks.Select(x => x.Id).ToList());
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token) =>
        (await (await ApiAsync()).PlaylistEndpoint.GetPlaylists()).Select(ToPlaylist).ToList();

    private void AddTab(string title, MediaItemKind kind, Func<Task<IEnumerable<IxmeRenModelBase>>> load)
    {
        Tabs.Add(new MediaItemsTabViewModel(title, kind, load) { Service = ServiceInfo });
    }

    /// <summary>
    /// A credential by the name the Emby form keeps it under (AuthorizationData's JSON names), else by the common
    /// key.
    /// </summary>
    private static string Credential(AccountInfo accountInfo, string key, string commonKey) =>
        accountInfo.Credentials.TryGetValue(key, out var value) || accountInfo.Credentials.TryGetValue(commonKey, out value)
            ? value
            : string.Empty;

    /// <summary>
    /// Missing fields become empty strings. RunTimeTicks are 100-nanosecond ticks, so 1,800,000,000
    /// ticks is 180 seconds before formatting, and a null run time leaves Duration empty.
    /// </summary>
    private static IxmeRenTrack ToTrack(Track track) => new()
    {
        Id = track.Id ?? string.Empty,
        Title = track.Name ?? string.Empty,
        Artist = JoinManager.JoinArtists(track.Artists ?? new List<string>()),
        Album = track.Album ?? string.Empty,
        AlbumId = track.AlbumId ?? string.Empty,
        Duration = track.RunTimeTicks is { } ticks ? TimeConverter.GetTimeFromTS(TimeSpan.FromTicks(ticks)) : string.Empty,
        Genre = JoinManager.JoinGenres(track.Genres ?? new List<string>()),
        Year = track.ProductionYear?.ToString() ?? string.Empty,
        ImageUrl = track.ImageLink ?? string.Empty,
        Url = track.Path ?? string.Empty
    };

    /// <summary>
    /// Each track in the playlist is mapped through ToTrack, so the playlist carries its tracks
    /// without a second request.
    /// </summary>
    private static IxmeRenPlayList ToPlaylist(Playlist playlist) => new()
    {
        Id = playlist.Id ?? string.Empty,
        Title = playlist.Name ?? string.Empty,
        ImageUrl = playlist.ImageLink ?? string.Empty,
        AllTracks = new(playlist.Tracks.Select(ToTrack))
    };

    private static IxmeRenAlbum ToAlbum(Album album) => new()
    {
        Id = album.Id ?? string.Empty,
        Title = album.Name ?? string.Empty,
        Artist = JoinManager.JoinArtists(album.Artists),
        Year = album.ProductionYear?.ToString() ?? string.Empty,
        ImageUrl = album.ImageLink ?? string.Empty,
        AllTracks = new(album.Tracks.Select(ToTrack))
    };

    private static IxmeRenArtist ToArtist(Artist artist) => new()
    {
        Id = artist.Id ?? string.Empty,
        Title = artist.Name ?? string.Empty,
        ImageUrl = artist.ImageLink ?? string.Empty,
        AllTracks = new(artist.Tracks.Select(ToTrack))
    };
}
