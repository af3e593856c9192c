/*
 * Reads and writes a Hungama library through the HungamaApi kept in _api. Sign-in takes the user
 * id saved by the web-page form and authorizes a new client. The playlists tab reaches _api
 * through the base AddTab wrapper, and the write overrides call EnsureSignedInAsync themselves
 * first. ToTrack maps both the tab's tracks and the search results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Hungama;
using IxmeRen.Lib.Hungama.Models;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Hungama (032): signed in on its web page, which gives the user's id (the client asks for nothing else); the
/// playlists, the search of songs, playlists created and filled.
/// </summary>
public class HungamaSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// Null until a sign-in completes; the tab loaders and the overrides below read it.
    /// </summary>
    private HungamaApi _api;

    /// <summary>
    /// The true argument makes the base keep several accounts, so a transfer first asks which
    /// account to write to.
    /// </summary>
    public HungamaSectionViewModel() : base("Hungama", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _api.GetPlaylistsAsync(), x => Playlist(x.Id, x.Title, x.Image)),
            async playlist => Tracks(await _api.GetPlaylistTracksAsync(playlist.Id), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://www.hungama.com/");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var api = new HungamaApi();
        // Required throws when the saved credentials hold no UserId, so authorization never starts
        // without it.
        var user = await api.AuthorizeAsync(Required(Cred(accountInfo, "UserId"), "Hungama user id"));
        // Assigned only after AuthorizeAsync returns, so a failed authorization leaves the
        // previous client in place.
        _api = api;
        return user.GetUserInfo();
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _api.SearchTracksAsync(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        var created = await _api.CreatePlaylistAsync(title);
        // A null response or id gives a playlist whose Id is the empty string.
        return CreatedPlaylist(created?.Id, title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        foreach (var track in tracks)
        {
            // Checked before each call, so a cancel stops between tracks and the tracks already
            // added stay on the service.
            token.ThrowIfCancellationRequested();
            await _api.AddTrackToPlaylistAsync(playlist.Id, track.Id);
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _api.GetPlaylistsAsync()).Select(x => Playlist(x.Id, x.Title, x.Image)).ToList();
    }

    /// <summary>
    /// Duration is nullable: null stays null, and any other value is passed as seconds to
    /// GetTimeFromS.
    /// </summary>
    private static IxmeRenTrack ToTrack(HungamaTrack x) =>
        Track(x.Title, x.Subtitle, duration: x.Duration == null ? null : TimeConverter.GetTimeFromS(x.Duration.Value), image: x.Image, id: x.Id);
}
