using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.RestSharp;
using IxmeRen.Abstractions.RestSharp.Extensions;
using IxmeRen.Lib.Plex;
using IxmeRen.Lib.Plex.Data;
using IxmeRen.Lib.Plex.Extensions;
using IxmeRen.Lib.Plex.Helper;
using IxmeRen.Lib.Plex.Models.Base;
using IxmeRen.Lib.Plex.Models.LocalTrackModels;
using IxmeRen.Lib.Plex.Models.PlaylistModels;
using IxmeRen.Lib.Plex.Models.ResourceModels;
using IxmeRen.Lib.Plex.Models.SectionModels;
using IxmeRen.Lib.Plex.Models.UserModels;
using IxmeRen.Shared.Json;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Controls.ServiceSidebar.UserInfoControls;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.Files;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.CommandViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using IxmeRen.ViewModels.ViewModels.SelectPages;
using IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;
using RestSharp;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;

/// <summary>
/// Plex (001's PlexApi): signed in to with the account's token (X-Plex-Token, the form's password; plex.tv gives the
/// user); its servers that answer, one of which is read (the first, or the one picked on the server pages), and its
/// managed accounts; the server's local playlists, albums, artists and tracks; tracks searched in the server's
/// library (by their file when they have one); playlists created on the server, and an M3U file of the server
/// imported into one of its music libraries ("Load from M3U").
/// </summary>
public partial class PlexSectionViewModel : SectionViewModelBase
{
    private const string NoServerText = "No Plex Media Server of the account answers.";
    private readonly PlexApi _api = new();
    private readonly Dictionary<string, Playlist> _playlists = new();
    private List<Resources> _servers = new();
    private List<ManagedAccount> _managedAccounts = new();
    private bool _areTracksFetched;

    public PlexSectionViewModel() : base("Plex", ServicesGroupKind.MediaServers)
    {
        ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
        InitializationManager = new AccountManagerViewModel(this);
        UserInfo.UserInfo.Logout = LogoutCommand;
        UserInfo.Servers.ReloadCommand = ReactiveCommand.CreateFromTask(ReloadServersAsync);
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => (await _api.LocalMusic.GetLocalPlaylists()).Select(ToPlaylist),
            async item => _playlists.TryGetValue(item.Id, out var playlist)
                ? (await _api.LocalMusic.GetTracksInLocalPlaylist(playlist)).Select(ToTrack)
                : Enumerable.Empty<IxmeRenTrack>());
        AddTab(AppTabs.Albums, MediaItemKind.Albums, async () => (await _api.LocalMusic.GetLocalAlbums()).Select(x => new IxmeRenAlbum
        {
            Id = x.RatingKey ?? string.Empty, Title = x.Title ?? string.Empty, Artist = x.ParentTitle ?? string.Empty,
            Year = x.Year?.ToString() ?? string.Empty, AllTracks = new(x.Tracks.Select(ToTrack))
        }));
        AddTab(AppTabs.Artists, MediaItemKind.Artists, async () => (await _api.LocalMusic.GetLocalArtists()).Select(x => new IxmeRenArtist
        {
            Id = x.RatingKey ?? string.Empty, Title = x.Title ?? string.Empty, Description = x.Summary ?? string.Empty
        }), async item => (await _api.LocalMusic.GetLocalTracks()).Where(x => x.GrandparentRatingKey == item.Id).Select(ToTrack));
        AddTab(AppTabs.Tracks, MediaItemKind.Tracks, async () => (await _api.LocalMusic.GetLocalTracks()).Select(ToTrack));
        Tabs[0].Commands.Add(new LoadFromM3uCommand(this));
    }

    public override string PageKey => "PlexContent";

    /// <summary>
    /// The side bar's panel: the user, the managed accounts and the servers.
    /// </summary>
    public PlexUserInfoViewModel UserInfo { get; } = new();

    public override object UserInfoViewModel => UserInfo;

    public override bool CanSearch => true;

    public override bool CanCreatePlaylist => true;

    protected override LoginViewModelBase CreateLoginForm()
    {
        var form = new CredsFormLoginViewModel(Name, AuthorizeAsync)
        {
            FormClass = "LoginAndPasswordForm",
            LoginPlaceholder = "Plex e-mail or user name",
            PasswordPlaceholder = "Plex token (X-Plex-Token)"
        };
        form.ServiceHelp.HelpPageKey = "PlexHelpPage";
        return form;
    }

    /// <summary>
    /// Signs in with the token, then reads the managed accounts and the servers (a failure there leaves them
    /// empty, and the tabs say that no server answers).
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        accountInfo.Credentials.TryGetValue(AuthKeys.Password, out var token);
        if (!await _api.AuthorizationAsync(token ?? string.Empty, libc.hwid.HwId.Generate()))
        {
            throw new AuthorizationException("Plex didn't accept the token.");
        }

        var user = _api.CurrentUser!;
        UserInfo.UserInfo.Username = user.Title ?? user.Username ?? string.Empty;
        try
        {
            _managedAccounts = await _api.ManagedAccounts.GetManagedAccounts() ?? new List<ManagedAccount>();
        }
        catch (Exception)
        {
            _managedAccounts = new List<ManagedAccount>();
        }

        UserInfo.ManagedAccounts.Items.Clear();
        foreach (var account in _managedAccounts)
        {
            UserInfo.ManagedAccounts.Items.Add(new NamedItem { Id = account.Id.ToString(), Name = account.Title ?? account.Username });
        }

        UserInfo.ManagedAccounts.SelectedItem = UserInfo.ManagedAccounts.Items.FirstOrDefault();
        await ReloadServersAsync();
        return user.Username ?? user.Title ?? accountInfo.DisplayName;
    }

    protected override Task SignOutAsync()
    {
        _api.LogOut();
        _api.SwitchServer(null);
        _servers = new List<Resources>();
        _managedAccounts = new List<ManagedAccount>();
        _playlists.Clear();
        _areTracksFetched = false;
        UserInfo.UserInfo.Username = string.Empty;
        UserInfo.ManagedAccounts.Items.Clear();
        UserInfo.Servers.Items.Clear();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The servers of the account (or of the managed account switched to) that answer; the one read stays if it
    /// still answers, else it is the first.
    /// </summary>
    public async Task ReloadServersAsync()
    {
        UserInfo.Servers.IsLoading = true;
        try
        {
            _servers = await _api.LocalMusic.GetServerInResources();
        }
        catch (Exception)
        {
            _servers = new List<Resources>();
        }
        finally
        {
            UserInfo.Servers.IsLoading = false;
        }

        UserInfo.Servers.Items.Clear();
        foreach (var server in _servers)
        {
            UserInfo.Servers.Items.Add(new NamedItem { Id = server.ClientIdentifier, Name = server.Name });
        }

        SwitchServer(_servers.FirstOrDefault(x => x.ClientIdentifier == _api.CurrentServer?.ClientIdentifier)
                     ?? _servers.FirstOrDefault());
    }

    /// <summary>
    /// The server pages ("SelectCommandServer" for the section's commands, "SelectTransferServer" for a transfer):
    /// the servers that answer; the one picked is read from then on. False when the user went back.
    /// </summary>
    public async Task<bool> ChooseServerAsync(string pageKey)
    {
        var page = new SelectPlexServerViewModel();
        foreach (var server in _servers)
        {
            page.Servers.Add(server);
        }

        page.SelectedServer = _api.CurrentServer;
        var chosen = await page.ChooseAsync(pageKey);
        if (chosen == null)
        {
            return false;
        }

        SwitchServer(chosen);
        await ReloadTabsAsync();
        return true;
    }

    /// <summary>
    /// Before a transfer writes to Plex: the managed account (when the account has several) and the server (when
    /// several answer), each on its page.
    /// </summary>
    public override async Task<bool> PrepareDestinationAsync()
    {
        if (_managedAccounts.Count > 1)
        {
            var page = new SelectPlexManagedAccountViewModel();
            foreach (var managedAccount in _managedAccounts)
            {
                page.ManagedAccounts.Add(managedAccount);
            }

            var account = await page.ChooseAsync("SelectTransferManagedAccount");
            if (account == null)
            {
                return false;
            }

            await _api.SwitchManagedAccount(account);
            UserInfo.ManagedAccounts.SelectedItem = UserInfo.ManagedAccounts.Items.FirstOrDefault(x => x.Id == account.Id.ToString());
            await ReloadServersAsync();
        }

        return _servers.Count <= 1 || await ChooseServerAsync("SelectTransferServer");
    }

    /// <summary>
    /// The server's tracks: the one of the track's file when it has one (as strictly as the setting
    /// UsePlexStrictPathMatchingMode says), else those that the library search finds for its title and artist.
    /// </summary>
    public override async Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token)
    {
        await EnsureSignedInAsync();
        if (!string.IsNullOrEmpty(track.Url) && Uri.TryCreate(track.Url, UriKind.Absolute, out var uri) && uri.IsFile)
        {
            if (!_areTracksFetched)
            {
                await _api.LocalMusic.FetchLocalTracksFromCurrentServer();
                _areTracksFetched = true;
            }

            try
            {
                var local = await _api.LocalMusic.SearchLocalTrackByPathAsync(uri.LocalPath,
                    await SectionSettings.IsOnAsync(SettingsOptionType.UsePlexStrictPathMatchingMode));
                return new[] { ToTrack(local) };
            }
            catch (Lib.Plex.Exceptions.LocalTrackNotFoundException)
            {
            }
        }

        return (await _api.LibrarySearch.SearchLocalTracks((track.Title + " " + track.Artist).Trim())).Select(ToTrack).ToList();
    }

    /// <summary>
    /// Plex makes a playlist with its first tracks: the playlist is made on the server when tracks are first added.
    /// </summary>
    public override Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token) =>
        Task.FromResult(new IxmeRenPlayList { Title = title, Description = description });

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        var items = tracks.Select(x => new LocalTrack { RatingKey = x.Id }).ToList();
        if (string.IsNullOrEmpty(playlist.Id) || !_playlists.TryGetValue(playlist.Id, out var serverPlaylist))
        {
            var created = await _api.LocalMusic.CreatePlaylist(playlist.Title, items);
            _playlists[created.RatingKey ?? string.Empty] = created;
            playlist.Id = created.RatingKey ?? string.Empty;
        }
        else
        {
            await _api.LocalMusic.AddItemToPlaylist(serverPlaylist, items);
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return _api.CurrentServer == null
            ? Enumerable.Empty<IxmeRenPlayList>()
            : (await _api.LocalMusic.GetLocalPlaylists()).Select(ToPlaylist).ToList();
    }

    /// <summary>
    /// Imports an M3U file of the server (its path there) into a music library of the server (its id, a number),
    /// and reads the playlists again; the errors are the Plex texts of ServicesConstants.
    /// </summary>
    public async Task<bool> ImportM3uAsync(string libraryId, string path)
    {
        if (string.IsNullOrWhiteSpace(libraryId) || string.IsNullOrWhiteSpace(path))
        {
            ShowError(ServicesConstants.PlexFormEmpty);
            return false;
        }

        if (!int.TryParse(libraryId, out _))
        {
            ShowError(ServicesConstants.PlexLibraryId);
            return false;
        }

        try
        {
            var server = _api.CurrentServer;
            var request = RestSharpRequest.RequestPrepare(ServerConnectionProvider.GetAliveConnection(server).Uri + EndPoints.AddPlaylistM3U, Method.Post)
                .WithQueryParameters(new Dictionary<string, string>
                {
                    { "sectionID", libraryId }, { "path", path }, { "X-Plex-Token", server!.AccessToken }
                });
            var response = await RestSharpRequest.ApiActionRaw(request);
            if (!response.IsSuccessful)
            {
                throw new FailedHttpRequestException(response);
            }
        }
        catch (Exception)
        {
            ShowError(ServicesConstants.PlexImportError);
            return false;
        }

        await ReloadTabsAsync();
        return true;
    }

    /// <summary>
    /// The id of the server's first music library (where "Load from M3U" imports when it is given none).
    /// </summary>
    private async Task<string> GetMusicLibraryIdAsync()
    {
        var server = _api.CurrentServer;
        var request = RestSharpRequest.RequestPrepare(ServerConnectionProvider.GetAliveConnection(server).Uri +
                                                      EndPoints.Resources.GetLibrarySection + "/all", Method.Get)
            .WithQueryParameters(new Dictionary<string, string> { { "X-Plex-Token", server!.AccessToken } })
            .WithHeaders(new Dictionary<string, string> { { "Accept", "application/json" } });
        var sections = JsonSerializer.Deserialize<RootSections>((await RestSharpRequest.ApiActionRaw(request)).Content);
        return sections?.MediaContainer?.Directory.GetMusicLibraries().FirstOrDefault()?.Key;
    }

    private void SwitchServer(Resources server)
    {
        _api.SwitchServer(server);
        _areTracksFetched = false;
        UserInfo.Servers.SelectedItem = UserInfo.Servers.Items.FirstOrDefault(x => x.Id == server?.ClientIdentifier);
    }

    private void AddTab(string title, MediaItemKind kind, Func<Task<IEnumerable<IxmeRenModelBase>>> load,
        Func<IxmeRenWithTracksBase, Task<IEnumerable<IxmeRenTrack>>> loadTracks = null)
    {
        MediaItemsTabViewModel tab = null;
        tab = new MediaItemsTabViewModel(title, kind, async () =>
        {
            await EnsureSignedInAsync();
            if (_api.CurrentServer == null)
            {
                tab.EmptyText = NoServerText;
                return Enumerable.Empty<IxmeRenModelBase>();
            }

            tab.EmptyText = tab.EmptyTabText;
            return await load();
        }, loadTracks)
        {
            Service = ServiceInfo,
            TracksPageKey = "PlexTracks"
        };
        Tabs.Add(tab);
    }

    private IxmeRenPlayList ToPlaylist(Playlist playlist)
    {
        _playlists[playlist.RatingKey ?? string.Empty] = playlist;
        return new IxmeRenPlayList
        {
            Id = playlist.RatingKey ?? string.Empty, Title = playlist.Title ?? string.Empty,
            Description = playlist.Summary ?? string.Empty
        };
    }

    private static IxmeRenTrack ToTrack(TrackModelBase track) => new()
    {
        Id = track.RatingKey ?? string.Empty,
        Title = track.Title ?? string.Empty,
        Artist = track.OriginalTitle ?? track.GrandparentTitle ?? string.Empty,
        ArtistId = track.GrandparentRatingKey ?? string.Empty,
        Album = track.ParentTitle ?? string.Empty,
        AlbumId = track.ParentRatingKey ?? string.Empty,
        Duration = track.Duration is { } duration ? TimeConverter.GetTimeFromMs(duration) : string.Empty,
        Url = (track as LocalTrack)?.Path ?? string.Empty
    };

    /// <summary>
    /// "Load from M3U": an M3U file picked in the file dialog, imported into the library whose id the command is
    /// given, else the server's first music library; with several servers, the server is picked first.
    /// </summary>
    private sealed class LoadFromM3uCommand : CommandViewModelBase
    {
        private readonly PlexSectionViewModel _section;

        public LoadFromM3uCommand(PlexSectionViewModel section) : base(Constants.Commands.LoadFromM3U, "Import")
        {
            _section = section;
        }

        public override async Task ExecuteAsync(object parameter)
        {
            if (_section._servers.Count > 1 && !await _section.ChooseServerAsync("SelectCommandServer"))
            {
                return;
            }

            if (_section._api.CurrentServer == null)
            {
                ShowError(NoServerText);
                return;
            }

            var path = await FilesProvider.SelectOpenFilePath(title: Constants.Commands.LoadFromM3U,
                fileTypes: new[] { new IxmeRenFileType("M3U", "m3u", "m3u8") });
            if (path == null)
            {
                return;
            }

            var libraryId = parameter as string;
            if (string.IsNullOrEmpty(libraryId))
            {
                try
                {
                    libraryId = await _section.GetMusicLibraryIdAsync();
                }
                catch (Exception exception)
                {
                    ShowError(exception.Message);
                    return;
                }
            }

            await _section.ImportM3uAsync(libraryId, path);
        }
    }
}
