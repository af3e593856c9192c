using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.YouTube.Core.Models.Shared;
using IxmeRen.Lib.YoutubeMusic;
using IxmeRen.Lib.YoutubeMusic.Models;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Controls.ServiceSidebar.UserInfoControls;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// YouTube Music and YouTube (099's client on 117's request core): signed in on the site's page, whose session
/// cookies sign the requests (SAPISID); the account's channels in the side bar (the current one is kept with the
/// account, switching reads the library again). YouTube Music lists the liked songs, uploads, albums, artists, quick
/// picks and recent plays and searches songs; YouTube lists the subscriptions and subscribed channels and searches
/// videos. The client has no playlist endpoint (099 declares IPlaylistEndpoint, nothing implements it), so neither
/// creates playlists.
/// </summary>
public class YouTubeSectionViewModel : ServiceSectionViewModel
{
    private readonly bool _isMusic;
    private Client _client;
    private UserData _userData;

    /// <param name="music">YouTube Music's section, else YouTube's.</param>
    public YouTubeSectionViewModel(bool music) : base(music ? "YouTube Music" : "YouTube", true)
    {
        _isMusic = music;
        SetLogo(music ? LogoStyleKey.YouTubeMusic : LogoStyleKey.YouTube, music ? LeftSideBarLogoKey.YouTubeMusic : LeftSideBarLogoKey.YouTube);
        YouTube = new YouTubeUserInfoViewModel(InitializationManager, SwitchChannelAsync);
        if (music)
        {
            AddTracksTab(AppTabs.LikedTracks, async () => Tracks(await _client.Tracks.GetLibraryTracksAsync(), ToTrack));
            AddTracksTab(AppTabs.Uploads, async () => Tracks(await _client.Tracks.GetUploadsAsync(), ToTrack));
            AddTab(AppTabs.Albums, MediaItemKind.Albums,
                async () => Items(await _client.Albums.GetAlbumsAsync(), x => Album(x.BrowseId ?? x.Id, x.Title, x.Artist, x.ImageLink, x.Year)),
                async album => Tracks(await _client.Albums.GetAlbumTracksAsync(album.Id), ToTrack));
            AddTab(AppTabs.Artists, MediaItemKind.Artists,
                async () => Items(await _client.Artists.GetLibraryArtistsAsync(), x => Artist(x.Title, x.ImageUrl, x.Id)));
            AddTracksTab(AppTabs.Recommended, async () => Tracks(await _client.Tracks.GetQuickPicks(), ToTrack));
            AddTracksTab(AppTabs.MyRecentPlays, async () => Tracks(await _client.Tracks.GetListenAgain(), ToTrack));
            return;
        }

        AddTracksTab(AppTabs.Subscriptions, async () => Tracks(await _client.Tracks.GetSubscriptions(), ToTrack));
        AddTab(AppTabs.FollowedArtists, MediaItemKind.Artists,
            async () => Items(await _client.Artists.GetYoutubeArtistsAsync(), x => Artist(x.Title, x.ImageUrl, x.Id)));
    }

    public override string PageKey => "YouTubeContent";

    /// <summary>
    /// The side bar's panel: the user and the account's channels.
    /// </summary>
    public YouTubeUserInfoViewModel YouTube { get; }

    public override object UserInfoViewModel => YouTube;

    protected override string HelpPageKey => _isMusic ? "YoutubeMusicHelpPage" : "YoutubeHelpPage";

    protected override LoginViewModelBase CreateLoginForm() =>
        WebPageLogin(_isMusic ? "https://music.youtube.com/" : "https://www.youtube.com/");

    /// <summary>
    /// The page's cookies sign the requests; the account's e-mail and channels are read with them, the kept channel
    /// (else the first) current.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var cookieString = Required(Cookies(accountInfo), "cookies");
        var cookies = ParseCookies(cookieString, ".youtube.com");
        string Cookie(string name) => cookies.FirstOrDefault(x => x.Name == name)?.Value;
        var userData = new UserData
        {
            FullCookieString = cookieString,
            FullCookie = cookies,
            SAPISID = Required(Cookie("SAPISID"), "SAPISID cookie"),
            SSID = Cookie("SSID"),
            APISID = Cookie("APISID"),
            HSID = Cookie("HSID"),
            SID = Cookie("SID"),
            AuthToken = Cred(accountInfo, AccessTokenKey),
            PageId = Cred(accountInfo, "PageId"),
            DatasyncIdToken = Cred(accountInfo, "DatasyncIdToken")
        };
        var client = new Client(userData);
        userData.Email = await client.User.GetUserEmail();
        var channels = (await client.User.GetUserChannels()).GetValueOrDefault(userData.Email)
                       ?? new List<YouTubeChannel>();
        var current = channels.FirstOrDefault(x => x.PageId == userData.PageId) ?? channels.FirstOrDefault();
        if (current != null)
        {
            client.User.SwitchChannel(current);
        }

        _client = client;
        _userData = userData;
        await OnUiThreadAsync(() =>
        {
            YouTube.SetChannels(channels, current);
            return Task.CompletedTask;
        });
        return userData.Email;
    }

    /// <summary>
    /// Another channel of the account: the requests go as that channel, the account keeps it, and the tabs are read
    /// again.
    /// </summary>
    private async Task SwitchChannelAsync(YouTubeChannel channel)
    {
        await EnsureSignedInAsync();
        _client.User.SwitchChannel(channel);
        Account?.SaveCred("PageId", channel.PageId);
        Account?.SaveCred("DatasyncIdToken", channel.DatasyncIdToken);
        SaveAccountChanges();
        YouTube.SetCurrent(channel);
        await ReloadTabsAsync();
    }

    protected override Task SignOutAsync()
    {
        _client = null;
        _userData = null;
        YouTube.SetChannels(null, null);
        return Task.CompletedTask;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query =>
        {
            var client = _client ?? new Client();
            var found = _isMusic
                ? _userData == null ? await client.Tracks.SearchTracksAnonymousAsync(query) : await client.Tracks.SearchTracksAuthorizedAsync(query)
                : await client.Tracks.SearchVideosAsync(query);
            return Tracks(found, ToTrack);
        }, track, token);

    private static IxmeRenTrack ToTrack(YoutubeTrack x)
    {
        var track = Track(x.Title, x.Artist, x.Album, x.Duration, x.ImageUrl, x.Id);
        track.IsExplicit = x.IsExplicit;
        return track;
    }
}
