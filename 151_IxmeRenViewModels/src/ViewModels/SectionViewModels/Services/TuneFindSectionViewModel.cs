using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.TuneFind;
using IxmeRen.Lib.TuneFind.Models;
using IxmeRen.Lib.TuneFind.Models.ResponseModels;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// TuneFind (067, TuneFindClient): signed in on its web page, whose cookies and user name the client sends; the
/// favourite songs and the soundtracks of the followed movies and shows. The client neither searches tracks nor
/// writes.
/// </summary>
public class TuneFindSectionViewModel : ServiceSectionViewModel
{
    private TuneFindClient _client;

    public TuneFindSectionViewModel() : base("TuneFind")
    {
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.GetFavouriteTracks(), ToTrack));
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.GetMoviePlaylists(), ToPlaylist));
        AddTab(AppTabs.Shows, MediaItemKind.Playlists, async () => Items(await _client.GetShowPlaylists(), ToPlaylist));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://www.tunefind.com/login");

    /// <summary>
    /// The session is good when the user's favourite songs can be read with it.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var userName = Required(Cred(accountInfo, "UserName"), "TuneFind user name");
        var client = new TuneFindClient(new TuneFindCreds { CookieString = Required(Cookies(accountInfo), "cookies"), UserName = userName });
        await client.GetFavouriteTracks();
        _client = client;
        return userName;
    }

    private static IxmeRenPlayList ToPlaylist(Playlist x) =>
        Playlist(x.Id, x.Title, x.ImageLink, x.Description, tracks: Tracks(x.AllTracks, ToTrack));

    private static IxmeRenTrack ToTrack(Song x) =>
        Track(x.Name, string.Join(", ", x.Artists?.Select(a => a.Name) ?? Enumerable.Empty<string>()), id: x.Id);
}
