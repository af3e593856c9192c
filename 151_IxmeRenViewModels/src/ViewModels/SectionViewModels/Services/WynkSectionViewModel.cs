using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.WynkMusic;
using IxmeRen.Lib.WynkMusic.Model;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Wynk Music (086): signed in on its web page, which gives the access token and the user's id that the client signs
/// its requests with; the user's and the followed playlists, the favourite tracks and the artists, the search of
/// tracks. The client creates a playlist together with its tracks, so a playlist created here is made on the service
/// when its tracks are added.
/// </summary>
public class WynkSectionViewModel : ServiceSectionViewModel
{
    private Client _client;

    public WynkSectionViewModel() : base("Wynk Music", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.PlaylistEndpoint.GetMyPlaylistsAsync(), ToPlaylist));
        AddTab(AppTabs.FollowedPlaylists, MediaItemKind.Playlists,
            async () => Items(await _client.PlaylistEndpoint.GetFollowedPlaylistsAsync(), ToPlaylist));
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.TrackEndpoint.GetFavoritesAsync(), ToTrack));
        AddTab(AppTabs.Artists, MediaItemKind.Artists, async () => Items(await _client.ArtistEndpoint.GetArtistsAsync(),
            x => Artist(x.ArtistName, id: x.Id)));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://wynk.in/music");

    /// <summary>
    /// The token is good when the user's playlists can be read with it.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var userInfo = new UserInfo
        {
            AccessToken = Required(Cred(accountInfo, AccessTokenKey), "access token"),
            UserId = Required(Cred(accountInfo, "UserId"), "Wynk user id")
        };
        var client = new Client(userInfo);
        await client.PlaylistEndpoint.GetMyPlaylistsAsync();
        _client = client;
        return userInfo.UserId;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.TrackEndpoint.SearchTrackAsync(query), ToTrack), track, token);

    public override bool CanCreatePlaylist => true;

    /// <summary>
    /// The playlist to be made: it is created on the service with the tracks added to it.
    /// </summary>
    public override Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token) =>
        Task.FromResult(CreatedPlaylist(null, title, description));

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        if (!string.IsNullOrEmpty(playlist.Id))
        {
            throw new NotSupportedException($"{Name} adds tracks only to the playlists it creates with them.");
        }

        await EnsureSignedInAsync();
        playlist.Id = await _client.PlaylistEndpoint.CreatePlaylistAsync(playlist.Title,
            tracks.Select(x => new Track { Id = x.Id, Title = x.Title, Artist = x.Artist, Album = x.Album })) ?? string.Empty;
    }

    private static IxmeRenPlayList ToPlaylist(Playlist x) => Playlist(x.Id, x.Title, tracks: Tracks(x.AllTracks, ToTrack));

    private static IxmeRenTrack ToTrack(Track x) => Track(x.Title, x.Artist, x.Album, Shared.SharedAbstractions.Helpers.TimeConverter.GetTimeFromS(x.Duration), id: x.Id);
}
