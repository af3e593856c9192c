using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.LiveOne;
using IxmeRen.Lib.LiveOne.Model;
using IxmeRen.Lib.LiveOne.Model.RequestModels;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// LiveOne (034): signed in on its web page, whose access token and cookies the client sends; the playlists, albums,
/// bookmarked artists and favourite tracks, the search of songs. The client creates a playlist together with its
/// tracks, so a playlist created here is made on the service when its tracks are added. A track's id is the
/// service's two ids ("tid|id"), as its playlists take them.
/// </summary>
public class LiveOneSectionViewModel : ServiceSectionViewModel
{
    private Client _client;

    public LiveOneSectionViewModel() : base("LiveOne", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => Items(await _client.GetPlaylists(),
            x => Playlist(x.Id, x.Title, tracks: Tracks(x.AllTracks, ToTrack))));
        AddTab(AppTabs.Albums, MediaItemKind.Albums, async () => Items(await _client.GetAlbums(),
            x => Album(x.Id, x.Name, x.ArtistName, tracks: Tracks(x.AllTrack, ToTrack))));
        AddTab(AppTabs.Artists, MediaItemKind.Artists, async () =>
        {
            await _client.GetPlaylists();
            return Items(_client.GetArtists(), x => Artist(x.ArtistName, id: x.Id));
        });
        AddTracksTab(AppTabs.FavoriteTracks, async () => Tracks(await _client.GetTracks(), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://www.liveone.com/login");

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new Client();
        await client.AuthorizeAsync(new LiveOneCreds
        {
            User = new LiveOneUser { AccessToken = Required(Cred(accountInfo, AccessTokenKey), "access token") },
            Cookies = Cookies(accountInfo)
        });
        _client = client;
        return Cred(accountInfo, "Email") ?? (string.IsNullOrEmpty(accountInfo.DisplayName) ? Name : accountInfo.DisplayName);
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.SearchTrack(query), ToTrack), track, token);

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
        await _client.CreatePlaylist(playlist.Title, tracks.Select(x => x.Id.Split('|', 2))
            .Select(x => new AddTrackToPlaylistModel { TId = x[0], Id = x.Length > 1 ? x[1] : x[0] }).ToList());
    }

    private static IxmeRenTrack ToTrack(Track x) => Track(x.Title, x.Artist, x.Album, x.Duration, id: x.Tid + "|" + x.Id);
}
