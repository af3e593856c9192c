/*
 * Both mix tabs share LoadTracksAsync, which fetches a mix's tracks again by id, while ToPlaylist
 * also maps the tracks that the list call returned. Favourite tracks load in a single call.
 * Sign-in authorizes a new client and keeps it only after that call completes.
 */
using System.Threading.Tasks;
using IxmeRen.Lib.EightTracks.Models;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using EightTracksClient = IxmeRen.Lib.EightTracks.EightTracks;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// 8tracks (115): signed in with the e-mail and password; the user's and the liked mixes with their tracks, and the
/// favourite tracks. The client neither searches nor writes.
/// </summary>
public class EightTracksSectionViewModel : ServiceSectionViewModel
{
    private EightTracksClient _client;

    public EightTracksSectionViewModel() : base("8tracks")
    {
        // The same loader serves this tab and the liked-mix tab.
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _client.GetPlaylists(), ToPlaylist), LoadTracksAsync);
        AddTab(AppTabs.LikedPlaylists, MediaItemKind.Playlists,
            async () => Items(await _client.GetFavoritePlaylists(), ToPlaylist), LoadTracksAsync);
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.GetFavoriteTracks(), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm();

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new EightTracksClient();
        await client.AuthorizationAsync(Login(accountInfo), Password(accountInfo));
        // The client is stored only once authorization has completed.
        _client = client;
        return Login(accountInfo);
    }

    /// <summary>
    /// The tracks come from the mix's id, so the id set by ToPlaylist must be one GetTracksById
    /// accepts.
    /// </summary>
    private async Task<System.Collections.Generic.IEnumerable<IxmeRenTrack>> LoadTracksAsync(
        Models.MusicItems.Base.IxmeRenWithTracksBase playlist) => Tracks(await _client.GetTracksById(playlist.Id), ToTrack);

    private static IxmeRenPlayList ToPlaylist(Playlist x) => Playlist(x.Id, x.Title, tracks: Tracks(x.Tracks, ToTrack));

    /// <summary>
    /// Only title, artist, album and id are mapped, with no duration or image.
    /// </summary>
    private static IxmeRenTrack ToTrack(Track x) => Track(x.Title, x.Artist, x.Album, id: x.Id);
}
