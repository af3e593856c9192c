/*
 * Connects the Anghami client to the program's sections. SignInAsync builds a client from the
 * stored token and the cookies for ".anghami.com", checks it by reading the profile, and only then
 * keeps it in _client. Every tab loader, the search and the playlist methods go through that
 * field. The write and list methods first await EnsureSignedInAsync, while the tab loaders use the
 * client as they find it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Anghami;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Anghami (093): signed in on its web page, whose token and cookies the client sends; the playlists, liked tracks,
/// albums and artists, the search of tracks, playlists created and filled.
/// </summary>
public class AnghamiSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// Null until a sign-in's profile request has returned.
    /// </summary>
    private Client _client;

    public AnghamiSectionViewModel() : base("Anghami", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _client.PlaylistEndpoint.GetPlaylistsAsync(), x => Playlist(x.Id, x.Title)),
            async playlist => Tracks(await _client.PlaylistEndpoint.GetPlaylistTracksAsync(playlist.Id), ToTrack));
        AddTracksTab(AppTabs.LikedTracks, async () => Tracks(await _client.TrackEndpoint.GetTracksAsync(), ToTrack));
        AddTab(AppTabs.Albums, MediaItemKind.Albums,
            async () => Items(await _client.AlbumEndpoint.GetAlbumsAsync(), x => Album(x.Id, x.Title, x.Artist, year: x.ReleaseDate)),
            async album => Tracks(await _client.AlbumEndpoint.GetAlbumTracksAsync(album.Id), ToTrack));
        // Artists get no track loader, unlike playlists and albums.
        AddTab(AppTabs.Artists, MediaItemKind.Artists,
            async () => Items(await _client.ArtistEndpoint.GetArtistsAsync(), x => Artist(x.Title, id: x.Id)));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://play.anghami.com/login");

    /// <summary>
    /// The token and cookies are good when Anghami gives the profile's e-mail with them.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // The token is read under AccessTokenKey and passed to Required with the label "Anghami
        // token". The cookies are parsed for the ".anghami.com" domain.
        var client = new Client(Required(Cred(accountInfo, AccessTokenKey), "Anghami token"),
            ParseCookies(Cookies(accountInfo), ".anghami.com"));
        // The client is kept only after this call returns. If it throws, _client keeps its earlier
        // value.
        var profile = await client.UserEndpoint.GetProfile();
        _client = client;
        // The account is named by the profile's e-mail. A null profile gives null.
        return profile?.Email;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.TrackEndpoint.SearchTracks(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        return CreatedPlaylist(await _client.PlaylistEndpoint.CreatePlaylist(title), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // All ids go in one call, in the order given.
        await _client.PlaylistEndpoint.AddTracksToPlaylist(playlist.Id, tracks.Select(x => x.Id));
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _client.PlaylistEndpoint.GetPlaylistsAsync()).Select(x => Playlist(x.Id, x.Title)).ToList();
    }

    /// <summary>
    /// The numeric id becomes its string, for example 12345 becomes "12345". A missing id stays
    /// null.
    /// </summary>
    private static IxmeRenTrack ToTrack(Lib.Anghami.Models.Track x) =>
        Track(x.Title, x.Artist, x.Album, x.Duration, id: x.Id?.ToString());
}
