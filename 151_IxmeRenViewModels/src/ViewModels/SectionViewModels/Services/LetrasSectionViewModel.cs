/*
 * Signs in to Letras with an e-mail and password and keeps the resulting LetrasMusBrClient.
 * Playlist and song ids are numbers on the service and are turned into strings for the shared
 * models. Adding tracks rewrites the playlist's whole song list: the songs it already holds are
 * fetched, merged with the new ones and sent back in one call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.LetrasMusBr;
using IxmeRen.Lib.LetrasMusBr.Models.Track;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Letras (048): signed in with the e-mail and password; the playlists with their songs, the search of songs,
/// playlists created and filled (the client sets a playlist's whole song list, so the songs it holds are sent again
/// with the new ones).
/// </summary>
public class LetrasSectionViewModel : ServiceSectionViewModel
{
    private LetrasMusBrClient _client;

    public LetrasSectionViewModel() : base("Letras", true)
    {
        // The tab's tracks come from the playlist's SongList, mapped inline with the song's
        // numeric Id turned into a string.
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _client.PlaylistEndpoint.GetPlaylistsAsync(), x => Playlist(x.Id.ToString(), x.Name, x.Image)),
            async playlist => Tracks((await _client.PlaylistEndpoint.GetPlaylistWithTracksAsync(playlist.Id))?.SongList,
                x => Track(x.Name, x.Artist, id: x.Id.ToString(), url: x.Url)));
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm();

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new LetrasMusBrClient();
        // Login and password come from the credentials form; the login itself is then returned as
        // the account's name.
        await client.AuthorizationAsync(Login(accountInfo), Password(accountInfo));
        _client = client;
        return Login(accountInfo);
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.TrackEndpoint.SearchTrackAsync(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        var created = await _client.PlaylistEndpoint.CreateAsync(title);
        return CreatedPlaylist(created?.Id.ToString(), title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // The song list is fetched first because the write replaces it; a null playlist or list
        // counts as empty, so only the new songs are sent.
        var held = (await _client.PlaylistEndpoint.GetPlaylistWithTracksAsync(playlist.Id))?.SongList?.Select(x => x.Id.ToString())
                   ?? Enumerable.Empty<string>();
        // Distinct keeps each first occurrence in order, so held [1, 2] plus new [2, 3] sends [1,
        // 2, 3] with no song twice; the playlist's title is sent back with it.
        await _client.PlaylistEndpoint.AddItemAsync(playlist.Id, playlist.Title, held.Concat(tracks.Select(x => x.Id)).Distinct().ToList());
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _client.PlaylistEndpoint.GetPlaylistsAsync()).Select(x => Playlist(x.Id.ToString(), x.Name, x.Image)).ToList();
    }

    /// <summary>
    /// Search results carry SongId instead of Id, so they need a mapping of their own.
    /// </summary>
    private static IxmeRenTrack ToTrack(SearchTrack x) => Track(x.Title, x.Artist, id: x.SongId.ToString(), url: x.Url);
}
