using System.Threading.Tasks;
using IxmeRen.Lib._7Digital;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// 7digital (019): signed in on its web page, whose cookies the client sends; the purchased releases (the locker) and
/// each release's tracks. The client neither searches nor writes.
/// </summary>
public class SevenDigitalSectionViewModel : ServiceSectionViewModel
{
    private _7DigitalApi _api;

    public SevenDigitalSectionViewModel() : base("7digital")
    {
        AddTab(AppTabs.PurchasedAlbums, MediaItemKind.Albums,
            async () => Items(await _api.GetReleases(), x => Album(x.Href, x.Name, x.ArtistName, x.PackshotUrl)),
            async album => Tracks(await _api.GetAlbumAsync(album.Id),
                x => Track(x.Name, x.ArtistName, album.Title, x.Duration, x.PackshotUrl, x.Id)));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://us.7digital.com/signin");

    /// <summary>
    /// The cookies are good when 7digital gives the user's details (an e-mail).
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var api = new _7DigitalApi();
        var user = await api.AuthorizeAsync(Required(Cookies(accountInfo), "cookies"));
        _api = api;
        return Required(user?.Email, "7digital account (the sign-in expired or failed)");
    }
}
