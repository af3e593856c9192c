/*
 * Amazon Music's section builds a fresh endpoint on the signed-in AmazonUser in _user for each tab
 * load, playlist track load, write and signed-in search. SignInAsync sets _user only after the
 * cookies have given both the session config and the account name. GetPlaylistsAsync and the write
 * methods call EnsureSignedInAsync first. Search picks, per query, between _user and a new
 * cookie-less user, depending on the settings read in UsesAccountForSearchAsync. Playlist ids
 * travel as strings and are parsed back into Guids when tracks are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using AmazonMusic;
using AmazonMusic.Endpoints;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using RequestTrack = AmazonMusic.Models.RequestModels.Internal.Track;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Amazon Music (007, the current endpoints): signed in on the web player's page, whose cookies open the user's
/// session (its config: tokens, realm); the owned, followed and recommended playlists, the liked, played and
/// purchased tracks and the followed artists; playlists created and filled. The catalogue is searched with the
/// anonymous search builders, on the user's realm when the user chose the authenticated search (the Amazon settings,
/// which AmazonSearchNotificationWindow asks for the first time), else without the session.
/// </summary>
public class AmazonMusicSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// The endpoints read this field when a call runs, not when a tab is added, so a later sign-in
    /// changes what every tab loads.
    /// </summary>
    private AmazonUser _user;

    public AmazonMusicSectionViewModel() : base("Amazon Music", true)
    {
        SetLogo(LogoStyleKey.AmazonMusic, LeftSideBarLogoKey.AmazonMusic);
        // The two playlist tabs after this one also pass LoadPlaylistTracksAsync, so their items
        // come without tracks and are filled by id when opened.
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () =>
            Items((await new PlaylistEndpoint(_user).GetPlaylistsInLibrary())?.Playlists,
                x => Playlist(x.PlaylistId, x.Title)), LoadPlaylistTracksAsync);
        AddTab(AppTabs.FollowedPlaylists, MediaItemKind.Playlists, async () =>
            Items((await new PlaylistEndpoint(_user).GetFollowedPlaylistsInLibrary())?.Playlists,
                x => Playlist(x.PlaylistId, x.Title, description: x.Description, url: x.SharingUrl)), LoadPlaylistTracksAsync);
        // Only the recommended playlists carry an image and a description; the library ones pass
        // the id and title only.
        AddTab(AppTabs.Recommended, MediaItemKind.Playlists, async () =>
            Items(await new PlaylistEndpoint(_user).GetRecommendedPlaylists(),
                x => Playlist(x.Id, x.Title, x.Image, x.Description)), LoadPlaylistTracksAsync);
        // The liked, history and purchased tabs all map their library tracks through ToTrack.
        AddTracksTab(AppTabs.AmazonLikedTracks, async () => Tracks(await new TrackEndpoint(_user).GetLikedTracks(), ToTrack));
        AddTracksTab(AppTabs.SongHistory, async () => Tracks(await new TrackEndpoint(_user).GetHistory(), ToTrack));
        AddTracksTab(AppTabs.PurchasedSongs, async () => Tracks(await new TrackEndpoint(_user).GetPurchased(), ToTrack));
        AddTab(AppTabs.FollowedArtists, MediaItemKind.Artists, async () =>
            Items(await new ArtistEndpoint(_user).GetArtistsAsync(), x => Artist(x.Name, x.Image, x.Id)));
    }

    protected override string HelpPageKey => "AmazonHelpPage";

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin(AmazonUser.BaseUrl);

    /// <summary>
    /// The page's cookies open the session: the config read with them, then the account's name.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var site = Cred(accountInfo, "SiteOrigin");
        var cookies = new CookieContainer();
        var host = new Uri(string.IsNullOrEmpty(site) ? AmazonUser.BaseUrl : site).Host;
        foreach (var cookie in ParseCookies(Required(Cookies(accountInfo), "cookies"), host))
        {
            cookies.Add(cookie);
        }

        // The user starts with no UserInfo and keeps the origin as given, even when empty;
        // RefreshUserInfoAsync must run before the account request, as it reads the session config
        // with the cookies.
        var user = new AmazonUser(cookies, null) { SiteOrigin = site };
        await user.RefreshUserInfoAsync();
        var account = await new UserEndpoint(user).GetAccountInfoAsync();
        // Assigned after both requests succeed, so a failing sign-in leaves the earlier user in
        // place.
        _user = user;
        return account.AccountName;
    }

    /// <summary>
    /// The single id goes through the batch call; the tracks of every returned playlist are
    /// flattened, and a null Tracks counts as empty.
    /// </summary>
    private async Task<IEnumerable<IxmeRenTrack>> LoadPlaylistTracksAsync(IxmeRenWithTracksBase playlist)
    {
        var found = await new PlaylistEndpoint(_user).GetAllTracksOfPlaylistsById(new[] { playlist.Id });
        // Durations are seconds converted by TimeConverter.GetTimeFromS; the id prefers the
        // track's Asin, else the metadata's.
        return Tracks(found?.Playlists.SelectMany(x => x.Tracks ?? new List<RequestTrack>()), x => Track(x.Metadata?.Title,
            x.Metadata?.ArtistName, x.Metadata?.AlbumName, TimeConverter.GetTimeFromS(x.Metadata?.Duration), id: x.Asin ?? x.Metadata?.Asin));
    }

    public override bool CanSearch => true;

    /// <summary>
    /// The catalogue's tracks: on the user's realm with the authenticated search, else anonymously; a signed-in user
    /// who has not chosen yet is asked (AmazonSearchNotificationWindow) and searched anonymously meanwhile.
    /// </summary>
    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query =>
        {
            // IsLogged is tested first, so the settings are read, and the notification may show,
            // only for a signed-in user; otherwise each query gets a new user with an empty cookie
            // container.
            var endpoint = new TrackEndpoint(IsLogged && await UsesAccountForSearchAsync()
                ? _user
                : new AmazonUser(new CookieContainer(), new AmazonMusic.UserInfo()));
            return Tracks(await endpoint.AnonymousSearch(query), x => Track(x.Title, x.Artist, x.Album, id: x.Id));
        }, track, token);

    /// <summary>
    /// True only when the authenticated-search option is set; with neither option set it shows the
    /// notification and returns false; with only the anonymous option it returns false silently;
    /// with no settings view model, false without asking.
    /// </summary>
    private static async Task<bool> UsesAccountForSearchAsync()
    {
        var settings = GlobalContainer.MainVm?.SettingsVM;
        if (settings == null)
        {
            return false;
        }

        if (await settings.IsSettingOptionRequiredAsync(SettingsOptionType.AmazonAuthenticatedSearch))
        {
            return true;
        }

        if (!await settings.IsSettingOptionRequiredAsync(SettingsOptionType.AmazonAnonymousSearch))
        {
            // With no notification view model nothing is shown, and the search still goes on
            // anonymously.
            GlobalContainer.MainVm.AmazonSearchNotificationViewModel?.Show();
        }

        return false;
    }

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Created with an empty track list and the title only; the description is not sent but is
        // set on the returned item, whose id is null when the response is null.
        var created = await new PlaylistEndpoint(_user).CreatePlaylist(title, new List<RequestTrack>());
        return CreatedPlaylist(created?.PlaylistId.ToString(), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Guid.Parse throws on an id that is not a Guid string, including null.
        await new TrackEndpoint(_user).AddTracksToPlaylist(Guid.Parse(playlist.Id), playlist.Title, tracks.Select(x => x.Id));
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // A null response gives an empty list instead of an error.
        return ((await new PlaylistEndpoint(_user).GetPlaylistsInLibrary())?.Playlists ?? new())
            .Select(x => Playlist(x.PlaylistId, x.Title)).ToList();
    }

    private static IxmeRenTrack ToTrack(IxmeRen.Lib.AmazonMusic.Models.ResponseModels.Library.Models.LibraryTrack x) =>
        Track(x.Title, x.Artist, x.Album, image: x.Image, id: x.Id);
}
