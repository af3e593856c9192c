using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Dailymotion;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Dailymotion (024): signed in on its OAuth page in the browser, the code coming back to the local server and
/// exchanged by the client for its tokens (kept with the account); the playlists and their videos, the search of
/// videos, and videos added to a playlist. The client can't create playlists (nor can 120's older API).
/// </summary>
public class DailymotionSectionViewModel : ServiceSectionViewModel
{
    private DailymotionClient _client;

    public DailymotionSectionViewModel() : base("Dailymotion", true)
    {
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await _client.Playlist.GetAllAsync(), x => Playlist(x.Id, x.Title)),
            async playlist => Tracks(await _client.Playlist.GetTracksByPlaylistId(playlist.Id), ToTrack));
    }

    protected override LoginViewModelBase CreateLoginForm() => OAuthLogin(ClientBase.GetAuthCodeUrl());

    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        var client = new DailymotionClient(OnTokensRefreshed);
        await OpenTokenSessionAsync(accountInfo, client.AuthorizationAsync, client.GetTokens, client.SetUserCreds);
        _client = client;
        return string.IsNullOrEmpty(accountInfo.DisplayName) ? Name : accountInfo.DisplayName;
    }

    public override bool CanSearch => true;

    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query => Tracks(await _client.SearchVideoAsync(query), ToTrack), track, token);

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        foreach (var track in tracks)
        {
            token.ThrowIfCancellationRequested();
            await _client.AddVideoToPlaylist(playlist.Id, track.Id);
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        return (await _client.Playlist.GetAllAsync()).Select(x => Playlist(x.Id, x.Title)).ToList();
    }

    private static IxmeRenTrack ToTrack(Lib.Dailymotion.Models.Track x) => Track(x.Title, x.Artist, x.Album, id: x.Id);
}
