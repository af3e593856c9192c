/*
 * Sign-in authenticates a new DiFmApiClient and keeps it. The liked-track tab and the
 * followed-playlist tab read through it, and sign-out calls its Logout. DI.FM's numeric playlist
 * ids are kept as strings and parsed back when a playlist's listen history is loaded as its
 * tracks.
 */
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.DiFm;
using IxmeRen.Lib.DiFm.Models;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// DI.FM (103): signed in with the e-mail and password; the liked tracks and the followed playlists with the tracks
/// listened to on each. The client neither searches nor writes.
/// </summary>
public class DiFmSectionViewModel : ServiceSectionViewModel
{
    private DiFmApiClient _client;

    public DiFmSectionViewModel() : base("DI.FM")
    {
        AddTracksTab(AppTabs.LikedTracks, async () => Tracks(await _client.GetLikedTracks(), ToTrack));
        // The id is turned into a string for the playlist and parsed back with long.Parse by the
        // loader. For example, 42 becomes "42" and then 42 again, so the loader only takes ids
        // that came from this tab.
        AddTab(AppTabs.FollowedPlaylists, MediaItemKind.Playlists,
            async () => Items(await _client.GetFollowedPlaylists(), x => Playlist(x.Id.ToString(), x.Name, x.ImageVariations?.Square, x.Description)),
            async playlist => Tracks(await _client.GetPlaylistListenHistory(long.Parse(playlist.Id)), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm();

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new DiFmApiClient();
        var user = await client.Authenticate(new Credentials { Username = Login(accountInfo), Password = Password(accountInfo) });
        // The client is stored before the e-mail is checked. A null user or e-mail then goes to
        // Required, whose message says the e-mail or password was not accepted.
        _client = client;
        return Required(user?.Email, "DI.FM account (the e-mail or password was not accepted)");
    }

    protected override Task SignOutAsync()
    {
        // The null-conditional call means signing out before any sign-in does nothing.
        _client?.Logout();
        return Task.CompletedTask;
    }

    private static IxmeRenTrack ToTrack(DiFmTrack x)
    {
        // A null Title or Artist name falls back to the display title or display artist. Length is
        // converted from seconds.
        var track = Track(x.Title ?? x.DisplayTitle, x.Artist?.Name ?? x.DisplayArtist, duration: TimeConverter.GetTimeFromS(x.Length),
            image: x.ImageVariations?.Square, id: x.Id.ToString(), url: x.Url);
        track.ISRC = x.Isrc ?? string.Empty;
        return track;
    }
}
