using System.Threading.Tasks;
using IxmeRen.Lib.BBC;
using IxmeRen.Lib.BBC.Models;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// BBC Sounds and BBC iPlayer (035), one BBC account: signed in on the BBC's web page, whose cookies the client sends.
/// BBC Sounds lists the subscribed programmes' episodes and the bookmarks, BBC iPlayer the added programmes, each with
/// its tracks. The client neither searches nor writes.
/// </summary>
public class BbcSectionViewModel : ServiceSectionViewModel
{
    private BBCApi _api;

    /// <param name="iPlayer">BBC iPlayer's section, else BBC Sounds'.</param>
    public BbcSectionViewModel(bool iPlayer) : base(iPlayer ? "BBC iPlayer" : "BBC Sounds")
    {
        if (iPlayer)
        {
            AddTab(AppTabs.AddedPlaylist, MediaItemKind.Playlists, async () => Items(await _api.GetAddedProgrammes(),
                x => Playlist(x.LinkId, x.Title ?? x.Name, x.ImageLink, x.Description,
                    tracks: Tracks(x.Songs, t => Track(t.Title, t.Artist, image: t.ImagePath)))));
            return;
        }

        AddTab(AppTabs.Subscriptions, MediaItemKind.Playlists, async () => Items(await _api.GetSubscribedPlaylists(), ToPlaylist));
        AddTab(AppTabs.SavedPlaylists, MediaItemKind.Playlists, async () => Items(await _api.GetBookmarks(), ToPlaylist));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://account.bbc.com/signin");

    /// <summary>
    /// The cookies are good when the BBC account's settings page shows the user's e-mail.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var api = new BBCApi(new BBCCreds { CookieString = Required(Cookies(accountInfo), "cookies") });
        var user = await api.GetUser();
        _api = api;
        return user;
    }

    private static Models.MusicItems.IxmeRenPlayList ToPlaylist(Lib.BBCSoundsUrl.Models.BBCPlaylist x) =>
        Playlist(null, x.Title, x.Image, tracks: Tracks(x.Tracks, t => Track(t.Title, t.Artist, id: t.Id)));
}
