/*
 * Sign-in builds a new client and authorizes it, and stores it in `_client` only after
 * AuthorizeAsync completes, so a failed sign-in keeps the previous client (or null). Four tabs
 * read playlists, liked tracks, the collection and followed artists through that client. Search,
 * playlist creation, adding tracks and the picker list use the same client. Every track passes
 * through ToTrack, which joins the artist names and copies ISRC and genre.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using BeatportClient = IxmeRen.Lib.Beatport.Beatport;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Beatport (053): signed in with the user name and password; the playlists with their tracks, the liked and the
/// downloaded tracks and the followed artists; the search of tracks, playlists created and filled.
/// </summary>
public class BeatportSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// This is null until the first sign-in succeeds.
    /// </summary>
    private BeatportClient _client;

    public BeatportSectionViewModel() : base("Beatport", true)
    {
        // Playlists arrive with their tracks already mapped, so this tab has no separate track
        // loader.
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.GetPlaylists(),
            x => Playlist(x.Id, x.Title, tracks: Tracks(x.Tracks, ToTrack))));
        AddTracksTab(AppTabs.LikedTracks, async () => Tracks(await _client.GetTracks(), ToTrack));
        // The PurchasedSongs tab is filled from GetCollection.
        AddTracksTab(AppTabs.PurchasedSongs, async () => Tracks(await _client.GetCollection(), ToTrack));
        AddTab(AppTabs.FollowedArtists, MediaItemKind.Artists,
            async () => Items(await _client.GetArtists(), x => Artist(x.Title, x.ImageUri, x.Id, x.Url)));
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm("User name");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new BeatportClient();
        await client.AuthorizeAsync(Login(accountInfo), Password(accountInfo));
        // The field is assigned after the awaited authorization, so only an authorized client is
        // ever stored.
        _client = client;
        return Login(accountInfo);
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.SearchTrack(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        // The id from CreatePlaylist is passed straight to CreatedPlaylist, with no null check.
        return CreatedPlaylist(await _client.CreatePlaylist(title), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // All track ids are sent in a single call.
        await _client.AddTracksToPlaylist(playlist.Id, tracks.Select(x => x.Id));
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // The picker entries carry only the id and title.
        return (await _client.GetPlaylists()).Select(x => Playlist(x.Id, x.Title)).ToList();
    }

    private static IxmeRenTrack ToTrack(Lib.Beatport.Models.Track x)
    {
        // Artist names are joined with ", ", so ["A", "B"] gives "A, B". A null list gives an
        // empty string.
        var track = Track(x.Title, string.Join(", ", x.Artists ?? new List<string>()), x.Album, x.Duration, x.ImageUri, x.Id, x.Url);
        track.ISRC = x.Isrc ?? string.Empty;
        track.Genre = x.Genres ?? string.Empty;
        return track;
    }
}
