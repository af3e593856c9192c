using System.Threading.Tasks;
using IxmeRen.Lib.Serato;
using IxmeRen.Lib.Serato.Model;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Serato (022, SeratoClient): signed in on serato.com, whose session cookies the client sends; the user's playlists
/// with their tracks. The client neither searches nor writes.
/// </summary>
public class SeratoSectionViewModel : ServiceSectionViewModel
{
    private SeratoClient _client;

    public SeratoSectionViewModel() : base("Serato")
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.GetUserPlaylists(), ToPlaylist));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://serato.com/login");

    /// <summary>
    /// The cookies are good when serato.com shows the user's avatar (its name).
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new SeratoClient(new SeratoCreds
        {
            CookieString = Required(Cookies(accountInfo), "cookies"),
            UserId = Cred(accountInfo, "UserId")
        });
        var name = Required(await client.GetUser(), "Serato account (the sign-in expired or failed)");
        _client = client;
        return name;
    }

    private static IxmeRenPlayList ToPlaylist(Playlist x) => Playlist(x.Url, x.Name, x.ImageLink, x.Description, x.Url,
        tracks: Tracks(x.Tracks, t => Track(t.TrackName, t.TrackArtist, duration: t.Tracktime, id: t.Id)));
}
