using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.UniversalMediaServer;
using IxmeRen.Lib.UniversalMediaServer.Models;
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
/// A Universal Media Server (036): reached at the address the user types (host:port, its player's API; empty is
/// this machine's default); its playlists, albums and artists, whose tracks are read when one is opened, and its
/// favourite tracks. It is read only.
/// </summary>
public class UniversalMediaServerSectionViewModel : SectionViewModelBase
{
    private UniversalMediaServerClient _client;

    public UniversalMediaServerSectionViewModel() : base("Universal Media Server", ServicesGroupKind.MediaServers)
    {
        ServiceInfo.RegistrationState = RegistrationState.Nonlogin;
        InitializationManager = new AccountManagerViewModel(this);
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => (await (await ClientAsync()).Playlists.GetPlaylists()).Select(ToPlaylist));
        AddTab(AppTabs.Albums, MediaItemKind.Albums, async () => (await (await ClientAsync()).Albums.GetAlbums()).Select(ToAlbum));
        AddTab(AppTabs.Artists, MediaItemKind.Artists, async () => (await (await ClientAsync()).Artists.GetArtists()).Select(ToArtist));
        AddTab(AppTabs.Favorites, MediaItemKind.Tracks, async () => (await (await ClientAsync()).Tracks.GetFavorites()).Select(ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => new CredsFormLoginViewModel(Name, AuthorizeAsync)
    {
        FormClass = "UmsForm"
    };

    /// <summary>
    /// Connects to the server at the form's address (the server's answer gives the id its requests carry); the
    /// account is shown by the address.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        accountInfo.Credentials.TryGetValue(AuthKeys.Ip, out var address);
        var client = new UniversalMediaServerClient();
        await client.Initialize(address?.Trim());
        _client = client;
        return UmsNavigationManager.Ip;
    }

    /// <summary>
    /// The client, set to the current account's server where it isn't yet (an account restored at the start).
    /// </summary>
    private async Task<UniversalMediaServerClient> ClientAsync()
    {
        await EnsureSignedInAsync();
        return _client;
    }

    protected override Task SignOutAsync()
    {
        _client = null;
        return Task.CompletedTask;
    }

    private void AddTab(string title, MediaItemKind kind, Func<Task<IEnumerable<IxmeRenModelBase>>> load)
    {
        Tabs.Add(new MediaItemsTabViewModel(title, kind, load, LoadTracksAsync) { Service = ServiceInfo });
    }

    /// <summary>
    /// An item's tracks: the medias of its folder.
    /// </summary>
    private async Task<IEnumerable<IxmeRenTrack>> LoadTracksAsync(IxmeRenWithTracksBase item) =>
        ((await (await ClientAsync()).Playlists.GetEntityWithTracksById(item.Id)).Medias ?? new List<UmsMediaEntity>()).Select(ToTrack);

    private static IxmeRenTrack ToTrack(UmsMediaEntity media) => new() { Id = media.Id ?? string.Empty, Title = media.Name ?? string.Empty };

    private static IxmeRenPlayList ToPlaylist(UmsMediaEntity folder) => new() { Id = folder.Id ?? string.Empty, Title = folder.Name ?? string.Empty };

    private static IxmeRenAlbum ToAlbum(UmsMediaEntity folder) => new() { Id = folder.Id ?? string.Empty, Title = folder.Name ?? string.Empty };

    private static IxmeRenArtist ToArtist(UmsMediaEntity folder) => new() { Id = folder.Id ?? string.Empty, Title = folder.Name ?? string.Empty };
}
