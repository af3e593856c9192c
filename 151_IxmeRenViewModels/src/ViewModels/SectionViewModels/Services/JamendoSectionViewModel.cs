using System.Threading.Tasks;
using IxmeRen.Lib.JamendoAPI;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Jamendo (055): signed in on its OAuth page in the browser, the code coming back to the local server and exchanged by
/// the client for its tokens (kept with the account); the user's playlists, tracks, albums and artists. The client
/// neither searches nor writes.
/// </summary>
public class JamendoSectionViewModel : ServiceSectionViewModel
{
    private JamendoClient _client;

    public JamendoSectionViewModel() : base("Jamendo")
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _client.Playlist.GetAllAsync(), x => Playlist(x.Id, x.Name, x.Image, url: x.ShareUrl, owner: x.UserName)),
            async playlist => Tracks((await _client.Playlist.GetTracksByPlaylistId(playlist.Id))?.Tracks, ToTrack));
        AddTracksTab(AppTabs.Tracks, async () => Tracks(await _client.Track.GetAllAsync(), ToTrack));
        AddTab(AppTabs.Albums, MediaItemKind.Albums,
            async () => Items(await _client.Album.GetAllAsync(), x => Album(x.Id, x.Name, x.ArtistName, x.Image, x.ReleaseDate)),
            async album => Tracks(await _client.Album.GetTracksByAlbumId(album.Id), ToTrack));
        AddTab(AppTabs.Artists, MediaItemKind.Artists,
            async () => Items(await _client.Artist.GetAllAsync(), x => Artist(x.Name, x.Image, x.Id)));
    }

    protected override LoginViewModelBase CreateLoginForm() => OAuthLogin(JamendoClient.GetAuthCodeUrl());

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new JamendoClient(OnTokensRefreshed);
        await OpenTokenSessionAsync(accountInfo, client.AuthorizationAsync, client.GetTokens, client.SetUserCreds);
        _client = client;
        return string.IsNullOrEmpty(accountInfo.DisplayName) ? Name : accountInfo.DisplayName;
    }

    private static IxmeRenTrack ToTrack(Lib.JamendoAPI.Models.Track x) =>
        Track(x.Name, x.ArtistName, x.AlbumName, Shared.SharedAbstractions.Helpers.TimeConverter.GetTimeFromS(x.Duration),
            x.Image ?? x.AlbumImage, x.Id, x.ShareUrl);
}
