/*
 * Builds a JOOX client from the web-page session saved with the account, which holds the numeric
 * wmid, the session key and the cookies. Each tab and each write runs only after
 * EnsureSignedInAsync, either through the base AddTab wrapper or by an explicit call. Search,
 * listing and the playlist writes all use the same _client. ToTrack maps the tracks of every tab
 * and of the search.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Joox;
using IxmeRen.Lib.Joox.Models;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// JOOX (020): signed in on its web page, whose session (the "wmid" user id, the session key and the cookies) the
/// client sends; playlists, favourite tracks, albums and followed artists; the search of songs; playlists created and
/// filled.
/// </summary>
public class JooxSectionViewModel : ServiceSectionViewModel
{
    private JooxClient _client;

    public JooxSectionViewModel() : base("JOOX", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _client.Playlists.GetPlaylists(), x => Playlist(x.Id, x.Title, x.Image)),
            async playlist => Tracks(await _client.Playlists.GetPlaylistTracks(playlist.Id), ToTrack));
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.Tracks.GetFavouriteTracks(), ToTrack));
        AddTab(AppTabs.Albums, MediaItemKind.Albums,
            async () => Items(await _client.Albums.GetAlbums(), x => Album(x.Id, x.Name, x.Artist, x.Image)),
            async album => Tracks(await _client.Albums.GetAlbumTracksById(album.Id), ToTrack));
        AddTab(AppTabs.FollowedArtists, MediaItemKind.Artists,
            async () => Items(await _client.Artists.GetArtists(), x => Artist(x.Name, x.Image, x.Id)));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://www.joox.com/");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // The wmid is saved as text and parsed to an int, so "12345" becomes 12345; Required
        // throws first when it is missing or empty.
        int.TryParse(Required(Cred(accountInfo, "Wmid"), "JOOX user id (wmid)"), out var wmid);
        // The cookies are required; the session key may be null.
        var client = new JooxClient(new JooxCreds
        {
            Wmid = wmid,
            SessionKey = Cred(accountInfo, "SessionKey"),
            CookieString = Required(Cookies(accountInfo), "cookies")
        });
        // GetUser runs before _client is set, so a session that fails here never replaces the
        // current client.
        var name = await client.User.GetUser();
        _client = client;
        return name;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.Tracks.SearchTracks(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        var created = await _client.Playlists.CreatePlaylist(title);
        // The new playlist's id is read from the first entry of the response's Items; a null
        // response or an empty list gives an empty Id.
        return CreatedPlaylist(created?.Items?.FirstOrDefault()?.Id, title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Every track id goes to the service in a single call rather than one call per track.
        await _client.Playlists.AddTrackToPlaylist(playlist.Id, tracks.Select(x => x.Id));
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _client.Playlists.GetPlaylists()).Select(x => Playlist(x.Id, x.Title, x.Image)).ToList();
    }

    /// <summary>
    /// Only the first image's Url is used; a null or empty image list gives null.
    /// </summary>
    private static IxmeRenTrack ToTrack(JooxTrack x) => Track(x.Name, x.Artist, x.Album,
        TimeConverter.GetTimeFromS(x.DurationInSeconds), x.Images?.FirstOrDefault()?.Url, x.Id);
}
