/*
 * Sign-in trades the login and password for a token and secret once, and saves them with the
 * account. It keeps the token pair in `_token` and also in the client's static TokenInfo, and
 * every later client call passes `_token`. Playlists are read page by page through
 * GetMyPlaylistsAsync. Each playlist's Url is "artist slug/playlist slug", so the tab's track
 * loader can split it back into the two slugs that GetPlaylistDetails takes. Every client response
 * goes through Checked, which turns an error answer into an InvalidOperationException carrying
 * Audiomack's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Audiomack;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using AudiomackClient = IxmeRen.Lib.Audiomack.Audiomack;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Audiomack (076): signed in with the e-mail and password (the OAuth token and secret, which the account keeps); the
/// user's playlists with their songs, the search of songs, playlists created and filled.
/// </summary>
public class AudiomackSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// The client is made once with the section and reused across sign-ins, so the account it acts
    /// for is carried by `_token` rather than by the client.
    /// </summary>
    private readonly AudiomackClient _client = new();
    /// <summary>
    /// This stays null until SignInAsync sets it, and every request below sends it.
    /// </summary>
    private TokenInfo _token;

    public AudiomackSectionViewModel() : base("Audiomack", true)
    {
        // The playlist's url joins the artist slug and the playlist slug. For example, "dj-x" and
        // "mix" give "dj-x/mix", and a playlist with no Artist gives "/mix".
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await GetMyPlaylistsAsync(),
                x => Playlist(x.Id, x.Title, x.Image, url: x.Artist?.UrlSlug + "/" + x.UrlSlug, owner: x.Artist?.Name)),
            async playlist =>
            {
                // The Url is split into at most two parts, so "dj-x/mix" gives ["dj-x", "mix"] and
                // "/mix" gives ["", "mix"]. A Url with no '/' gives one part, and
                // ElementAtOrDefault(1) then passes null as the playlist slug.
                var slugs = playlist.Url.Split('/', 2);
                return Tracks(Checked(await _client.GetPlaylistDetails(slugs[0], slugs.ElementAtOrDefault(1), _token)).Tracks, ToTrack);
            });
    }

    protected override LoginViewModelBase CreateLoginForm() => LoginForm();

    /// <summary>
    /// The e-mail and password give the token at the first sign-in; a saved account goes on with its token.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // A saved token means the account signed in before, so the password exchange is skipped.
        var token = Cred(accountInfo, "Token");
        if (string.IsNullOrEmpty(token))
        {
            var response = await _client.AuthorizeTask(Login(accountInfo), Password(accountInfo));
            // After the exchange the password is dropped and the token and secret are saved, so
            // the next sign-in of this account takes the saved-token path.
            accountInfo.Credentials.Remove(AuthKeys.Password);
            accountInfo.SaveCred("Token", response.TokenData.Token);
            accountInfo.SaveCred("Secret", response.TokenData.Secret);
        }

        // The token is read back from the credentials in both branches, so new and saved accounts
        // end with the same `_token`.
        _token = new TokenInfo(Cred(accountInfo, "Token"), Cred(accountInfo, "Secret"));
        // TokenInfo is set through the type name, so it is static and shared by every
        // AudiomackClient; the latest sign-in's token replaces any earlier one.
        AudiomackClient.TokenInfo = _token;
        return Login(accountInfo);
    }

    public override bool CanSearch => true;

    /// <summary>
    /// Only the first page of results is asked for, with a default SearchFilter.
    /// </summary>
    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(Checked(await _client.SearchMusic(query, 1, new SearchFilter(), _token)).Tracks, ToTrack),
            track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        var created = Checked(await _client.CreatePlaylist(title, false, _token));
        return CreatedPlaylist(created.Id, title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Songs are added one request at a time, and cancellation is checked before each. A cancel
        // or a refused song part way through leaves the earlier songs in the playlist.
        foreach (var track in tracks)
        {
            token.ThrowIfCancellationRequested();
            Checked(await _client.AddSongToPlaylist(playlist.Id, track.Id, _token));
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // The playlist picker gets only the id, title and image, with no url, owner or tracks.
        return (await GetMyPlaylistsAsync()).Select(x => Playlist(x.Id, x.Title, x.Image)).ToList();
    }

    /// <summary>
    /// The user's playlists, page by page until an empty one.
    /// </summary>
    private async Task<List<PlaylistInfo>> GetMyPlaylistsAsync()
    {
        var playlists = new List<PlaylistInfo>();
        // The page count starts at 1 and has no upper bound. The loop ends only on a null or empty
        // page, or when Checked throws.
        for (var page = 1; ; page++)
        {
            var found = Checked(await _client.GetMyPlaylists(page, _token)).Playlists;
            if (found == null || found.Count == 0)
            {
                return playlists;
            }

            playlists.AddRange(found);
        }
    }

    /// <summary>
    /// Audiomack's answer, or its error.
    /// </summary>
    private static T Checked<T>(T response) where T : AudiomackResponseBase =>
        response.IsError ? throw new InvalidOperationException(response.Error?.Message ?? "Audiomack refused the request.") : response;

    /// <summary>
    /// Duration is converted from seconds. The numeric Id becomes a string, the form track.Id has
    /// when it is passed back to AddSongToPlaylist.
    /// </summary>
    private static IxmeRenTrack ToTrack(MusicInfo x) =>
        Track(x.Title, x.Artist, x.Album, TimeConverter.GetTimeFromS(x.Duration), x.Image, x.Id.ToString());
}
