/*
 * Builds the VirtualDJ section around one VirtualDJClient. SignInAsync creates it from the saved
 * cookie string and keeps it only after GetUser has returned a user. Both tabs map the client's
 * lists with ToPlaylist, which carries the tracks that are already loaded, so neither tab
 * registers a second loader. The write methods call EnsureSignedInAsync first, and
 * AddTracksToPlaylistAsync adds tracks one request at a time, matching each by artist and title.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.VirtualDJ;
using IxmeRen.Lib.VirtualDJ.Models;
using IxmeRen.Lib.VirtualDJUrl.Model;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// VirtualDJ (049, the cloud lists): signed in on virtualdj.com, whose cookies the client sends; the user's cloud lists
/// and subscriptions with their tracks, lists created and filled. A cloud list takes a track by its artist and title,
/// so the service needs no search.
/// </summary>
public class VirtualDjSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// Null until SignInAsync succeeds. The tab loaders use it without a check.
    /// </summary>
    private VirtualDJClient _client;

    public VirtualDjSectionViewModel() : base("VirtualDJ cloud lists", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.GetPlaylists(), ToPlaylist));
        AddTab(AppTabs.Subscriptions, MediaItemKind.Playlists, async () => Items(await _client.GetSubscriptions(), ToPlaylist));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://www.virtualdj.com/login");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new VirtualDJClient(new VirtualDJCreds { FullCookieString = Required(Cookies(accountInfo), "cookies") });
        // The client is stored only after the user check has passed, so a failed check keeps the
        // previous client.
        var user = Required(await client.GetUser(), "VirtualDJ account (the sign-in expired or failed)");
        _client = client;
        return user;
    }

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        return ToPlaylist(await _client.CreatePlaylist(title, description ?? string.Empty));
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Each track is added by its own call, in order. Cancellation is checked before each call,
        // so if a transfer of 10 tracks is cancelled after 3, those 3 stay in the list.
        foreach (var track in tracks)
        {
            token.ThrowIfCancellationRequested();
            await _client.AddTrackToPlaylist(playlist.Id, track.Artist, track.Title);
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _client.GetPlaylists()).Select(ToPlaylist).ToList();
    }

    /// <summary>
    /// Tracks are built from title, artist and image only and carry no id.
    /// </summary>
    private static IxmeRenPlayList ToPlaylist(Playlist x) => Playlist(x.Id, x.Name, x.ImageLink, x.Description, x.Url,
        tracks: Tracks(x.AllTracks, t => Track(t.Title, t.Artist, image: t.Image)));
}
