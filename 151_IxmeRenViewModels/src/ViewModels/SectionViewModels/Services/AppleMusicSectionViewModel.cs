/*
 * Connects an Apple Music user to the sections. SignInAsync makes an AppleUser from the stored
 * Music User Token, asks for the account's storefront, and only then keeps it in _user, which the
 * tabs and playlist methods read. Library lists are gathered by AllPagesAsync, which passes the
 * count of items read so far as the next offset. ToTrack prefers the catalogue id to the library
 * id, and those ids are what AddTracksToPlaylistAsync sends as "songs". Search needs no _user: it
 * calls a static search with a storefront taken from the settings, the account or the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Apple;
using IxmeRen.Lib.Apple.Helpers;
using IxmeRen.Lib.Apple.Models;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.Services;

/// <summary>
/// Apple Music (073): signed in on the web player's page, which gives the Music User Token; the library's playlists,
/// songs, albums, artists and music videos; the catalogue searched on the Apple Music settings' storefront when the
/// user set one, else on the account's; playlists created and filled.
/// </summary>
public class AppleMusicSectionViewModel : ServiceSectionViewModel
{
    /// <summary>
    /// Null before sign-in and after SignOutAsync.
    /// </summary>
    private AppleUser _user;

    public AppleMusicSectionViewModel() : base("Apple Music", true)
    {
        SetLogo(LogoStyleKey.AppleMusic, LeftSideBarLogoKey.AppleMusic);
        // A playlist's tracks are the track relationship of the first data entry. Any missing link
        // in that chain hands null to Tracks.
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists,
            async () => Items(await AllPagesAsync<ApplePlayListDatum>(async offset => await _user.GetApplePlayListInfo(offset)), x => Playlist(x.Id, x.Attributes?.Name,
                Artwork(x), x.Attributes?.Description?.Standard, x.Attributes?.Url, x.Attributes?.CuratorName)),
            async playlist => Tracks((await _user.GetFavoritePlayList(playlist.Id))?.Data?.FirstOrDefault()?.Relationships?.Tracks?.Data, ToTrack));
        AddTracksTab(AppTabs.Songs, async () => Tracks(await AllPagesAsync<AppleItem>(async offset => await _user.GetApplePlaySongs(offset)), ToTrack));
        AddTab(AppTabs.Albums, MediaItemKind.Albums,
            async () => Items(await AllPagesAsync<AppleItem>(async offset => await _user.GetAppleAlbumInfo(offset)), x => Album(x.Id, x.Attributes?.Name,
                x.Attributes?.ArtistName, Artwork(x), x.Attributes?.ReleaseDate, x.Attributes?.Url)),
            async album => Tracks((await _user.GetAppleUserAlbums(album.Id))?.Data?.FirstOrDefault()?.Relationships?.Tracks?.Data, ToTrack));
        AddTab(AppTabs.Artists, MediaItemKind.Artists,
            async () => Items(await AllPagesAsync<AppleItem>(async offset => await _user.GetAppleArtistInfo(offset)), x => Artist(x.Attributes?.Name, Artwork(x), x.Id, x.Attributes?.Url)));
        AddTracksTab(AppTabs.MusicVideos, async () => Tracks(await AllPagesAsync<AppleItem>(async offset => await _user.GetLibraryMusicVideos(offset)), ToTrack));
    }

    protected override string HelpPageKey => "AppleMusicHelpPage";

    protected override LoginViewModelBase CreateLoginForm() => WebPageLogin("https://music.apple.com/login");

    /// <summary>
    /// The token is good when Apple Music gives the account's storefront with it.
    /// </summary>
    protected override async Task<string> SignInAsync(AccountInfo accountInfo)
    {
        // The token comes from the credential "MusicUserToken".
        var user = new AppleUser
        {
            Token = new AppleMusicUserToken { MusicUserToken = Required(Cred(accountInfo, "MusicUserToken"), "Music User Token") }
        };
        // The storefront is fetched before _user is set, so a failure here leaves the previous
        // user in place.
        await user.SetAccountStorefront();
        _user = user;
        // A stored display name wins. Otherwise the storefront value X gives "Apple Music (X)".
        return string.IsNullOrEmpty(accountInfo.DisplayName) ? $"{Name} ({user.AccountStorefront})" : accountInfo.DisplayName;
    }

    protected override async Task SignOutAsync()
    {
        try
        {
            // With no user this awaits a completed task. Any failure is logged and swallowed, so
            // _user is still cleared below.
            await (_user?.Logout() ?? Task.CompletedTask);
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, "Apple Music's sign-out");
        }

        _user = null;
    }

    public override bool CanSearch => true;

    /// <summary>
    /// The catalogue's songs, on the storefront that the Apple Music settings name when that option is on, else on the
    /// account's storefront (the default one without an account).
    /// </summary>
    public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
        SearchAsync(async query =>
        {
            // The settings' storefront is used when that option is on. Otherwise the account's
            // storefront is used, and the current default when no user is signed in.
            var storefront = SettingsViewModel.AppleMusicSettingsTab.IsOptionEnabled
                ? SettingsViewModel.AppleMusicSettingsTab.SelectedStorefront
                : _user?.AccountStorefront ?? Storefront.CurrentStorefront;
            return Tracks((await AppleUser.SearchTrackOnStorefront(query, storefront))?.Results?.Songs?.Data, ToTrack);
        }, track, token);

    public override bool CanCreatePlaylist => true;

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        await EnsureSignedInAsync();
        // The playlist is created with an empty track list. Its id is the first returned entry's,
        // or null when the response has none.
        var created = await _user.CreatePlaylist(title, new MRelationships { Tracks = new MTracks { Data = new List<MDatum>() } }, description);
        return CreatedPlaylist(created?.Data?.FirstOrDefault()?.Id, title, description);
    }

    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Each id is sent with the type "songs".
        await _user.AddToPlaylist(playlist.Id, tracks.Select(x => new MDatum { Id = x.Id, Type = "songs" }).ToList());
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token)
    {
        await EnsureSignedInAsync();
        // Only playlists whose CanEdit is false are dropped. A null CanEdit is kept.
        return (await AllPagesAsync<ApplePlayListDatum>(async offset => await _user.GetApplePlayListInfo(offset)))
            .Where(x => x.Attributes?.CanEdit != false).Select(x => Playlist(x.Id, x.Attributes?.Name)).ToList();
    }

    /// <summary>
    /// A library list read page by page (by offset) until a page names no next one.
    /// </summary>
    private static async Task<List<TItem>> AllPagesAsync<TItem>(Func<int, Task<AppleItemList<TItem>>> getPage)
    {
        var items = new List<TItem>();
        AppleItemList<TItem> page;
        do
        {
            // The offset is the number already read: 0 for the first page, 25 after a page of 25
            // items.
            page = await getPage(items.Count);
            items.AddRange(page?.Data ?? new List<TItem>());
        } while (!string.IsNullOrEmpty(page?.Next) && page.Data?.Count > 0);

        return items;
    }

    /// <summary>
    /// The artwork URL's {w} and {h} become 300, which asks for a 300×300 image. A missing URL
    /// gives null.
    /// </summary>
    private static string Artwork(AppleItem x) => x.Attributes?.Artwork?.Url?.Replace("{w}", "300").Replace("{h}", "300");

    private static IxmeRenTrack ToTrack(AppleItem x)
    {
        // The duration is converted from milliseconds only when present. The id is the catalogue
        // id, else the item's own.
        var track = Track(x.Attributes?.Name, x.Attributes?.ArtistName, x.Attributes?.AlbumName,
            x.Attributes?.DurationInMillis == null ? null : TimeConverter.GetTimeFromMs(x.Attributes.DurationInMillis.Value),
            Artwork(x), x.Attributes?.PlayParams?.CatalogId ?? x.Id, x.Attributes?.Url);
        track.ISRC = x.Attributes?.Isrc ?? string.Empty;
        // Genres are joined with ", ", so ["Pop", "Rock"] becomes "Pop, Rock". No genres give "".
        track.Genre = string.Join(", ", x.Attributes?.GenreNames ?? new List<string>());
        // Year holds the whole release date string.
        track.Year = x.Attributes?.ReleaseDate ?? string.Empty;
        return track;
    }
}
