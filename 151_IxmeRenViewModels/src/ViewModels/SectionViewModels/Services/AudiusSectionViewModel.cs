using System.Linq;
using System.Threading.Tasks;
using IxmeRen.Lib.Audius;
using IxmeRen.Lib.Audius.Api;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Audius (098): signed in on audius.co, which gives the user's id (the client asks for nothing else); the playlists
/// (and the reposted tracks as one more) with their tracks, and the favourite tracks. The client neither searches nor
/// writes.
/// </summary>
public class AudiusSectionViewModel : ServiceSectionViewModel
{
    private Client _client;

    public AudiusSectionViewModel() : base("Audius")
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () =>
        {
            var playlists = await _client.GetJsonPlaylists();
            playlists.Add(await _client.GetReposts());
            return Items(playlists, x => Playlist(x.Id, x.Title, x.Artwork?.X480, x.Description, tracks: Tracks(x.Tracks, ToTrack)));
        });
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.GetFavoriteTracks(), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://audius.co/signin");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new Client();
        await client.Login(new AudiusCredentials(Required(Cred(accountInfo, "UserId"), "Audius user id")));
        _client = client;
        return client.UserInfo.Name;
    }

    protected override Task SignOutAsync()
    {
        _client?.LogOut();
        return Task.CompletedTask;
    }

    private static IxmeRenTrack ToTrack(Lib.Audius.Api.TrackApi.Track x)
    {
        var track = Track(x.title, x.Artist, duration: TimeConverter.GetTimeFromS(x.duration), image: x.artwork?.X480, id: x.id);
        track.Genre = x.genre ?? string.Empty;
        track.Year = x.release_date ?? string.Empty;
        return track;
    }
}
