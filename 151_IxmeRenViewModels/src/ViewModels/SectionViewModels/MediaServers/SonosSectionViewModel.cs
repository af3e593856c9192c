using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.Lib.Sonos.Api;
using IxmeRen.Lib.Sonos.Api.Services;
using IxmeRen.Lib.Sonos.Exceptions;
using IxmeRen.Lib.Sonos.Helper;
using IxmeRen.Lib.Sonos.Models;
using IxmeRen.Lib.Sonos.Models.Media;
using IxmeRen.Lib.Sonos.Models.Media.Base;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using IxmeRen.Shared.SearchEngine.StringProcessing;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;

/// <summary>
/// Sonos (097): the speakers of the local network, found over SSDP when a tab is first read; the one picked in the
/// side bar (the first found, else) is read: its Sonos playlists, the library's playlists, albums, artists and
/// tracks. Tracks are searched in the library's tracks; Sonos playlists are created and filled on the speaker.
/// Signing out forgets the speakers, which are looked for again.
/// </summary>
public class SonosSectionViewModel : SectionViewModelBase
{
    private const string NoSpeakerText = "No Sonos speaker was found on your network.";
    private readonly SonosNetwork _network = new() { AvailableSpeakers = new List<SonosSpeaker>() };
    private readonly SonosClient _client;
    private Task _discovery;
    private List<SonosTrack> _libraryTracks;

    public SonosSectionViewModel() : base("Sonos", ServicesGroupKind.MediaServers)
    {
        _client = new SonosClient(_network);
        Sonos.UserInfo.LogoutCommand = LogoutCommand;
        Sonos.UserInfo.WhenAnyValue(x => x.SelectedSpeaker).Skip(1)
            .Where(x => x != null && x != _network.SelectedSpeaker)
            .Subscribe(speaker =>
            {
                SelectSpeaker(speaker);
                _ = ReloadTabsAsync();
            });
        AddTab(AppTabs.Playlists, MediaItemKind.Playlists, async () => (await _client.Playlists.GetSonosPlaylists()).Select(ToPlaylist));
        AddTab("Library Playlists", MediaItemKind.Playlists, async () => (await _client.Playlists.GetLibraryPlaylists()).Select(ToPlaylist));
        AddTab(AppTabs.Albums, MediaItemKind.Albums, async () => (await _client.Albums.GetLibraryAlbums()).Select(x => new IxmeRenAlbum
        {
            Id = x.Id ?? string.Empty, Title = x.Title ?? string.Empty, Artist = x.Creator ?? string.Empty, ImageUrl = x.CoverUrl ?? string.Empty
        }));
        AddTab(AppTabs.Artists, MediaItemKind.Artists, async () => (await _client.Artists.GetLibraryArtists()).Select(x => new IxmeRenArtist
        {
            Id = x.Id ?? string.Empty, Title = x.Title ?? string.Empty, ImageUrl = x.CoverUrl ?? string.Empty
        }), async artist =>
        {
            var tracks = new List<IxmeRenTrack>();
            foreach (var album in await _client.Artists.GetLibraryArtistAlbums(artist.Id))
            {
                tracks.AddRange(await GetTracksAsync(album.Id));
            }

            return tracks;
        });
        AddTab(AppTabs.Tracks, MediaItemKind.Tracks, async () => (await _client.Tracks.GetLibraryTracks()).Select(ToTrack));
    }

    public override string PageKey => "SonosContent";

    /// <summary>
    /// The side bar's panel: the speakers, the one read, and forgetting them.
    /// </summary>
    public SonosViewModel Sonos { get; } = new();

    public override object UserInfoViewModel => Sonos;

    public override bool CanSearch => true;

    public override bool CanCreatePlaylist => true;

    /// <summary>
    /// Looks for the speakers (once at a time): the first found is read unless one still found was picked.
    /// </summary>
    public Task DiscoverAsync()
    {
        if (_discovery == null || _discovery.IsCompleted)
        {
            _discovery = DiscoverSpeakersAsync();
        }

        return _discovery;
    }

    /// <summary>
    /// Before a transfer writes to Sonos: the speaker, on its page when several were found. False when none was
    /// found or the user went back.
    /// </summary>
    public override async Task<bool> PrepareDestinationAsync()
    {
        await DiscoverAsync();
        if (Sonos.UserInfo.Speakers.Count == 0)
        {
            ShowError(NoSpeakerText);
            return false;
        }

        if (Sonos.UserInfo.Speakers.Count == 1)
        {
            return true;
        }

        var page = new SelectSonosSpeakerViewModel();
        foreach (var speaker in Sonos.UserInfo.Speakers)
        {
            page.Speakers.Add(speaker);
        }

        page.SelectedSpeaker = _network.SelectedSpeaker;
        var chosen = await page.ChooseAsync("SelectTransferSpeaker");
        if (chosen == null)
        {
            return false;
        }

        SelectSpeaker(chosen);
        return true;
    }

    /// <summary>
    /// The library's tracks (read once per speaker) whose title and artist answer the track's, the closest first.
    /// </summary>
    public override async Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token)
    {
        if (!await HasSpeakerAsync())
        {
            return Array.Empty<IxmeRenTrack>();
        }

        _libraryTracks ??= await _client.Tracks.GetLibraryTracks();
        var query = (track.Title + " " + track.Artist).Trim();
        return _libraryTracks
            .Select(x => (Track: x, Match: FuzzyStringSimilarity.CalculateFuzzyEqualValue(query, x.Title + " " + x.Creator)))
            .Where(x => x.Match >= 65m)
            .OrderByDescending(x => x.Match)
            .Select(x => ToTrack(x.Track)).ToList();
    }

    public override async Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
    {
        if (!await HasSpeakerAsync())
        {
            throw new InvalidOperationException(NoSpeakerText);
        }

        return ToPlaylist(await _client.Playlists.CreateEmptyPlaylist(title));
    }

    /// <summary>
    /// Adds the tracks after the playlist's own, one by one (the speaker's saved queue numbers each change).
    /// </summary>
    public override async Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks,
        CancellationToken token)
    {
        var count = (await GetTracksAsync(playlist.Id)).Count;
        var transport = new AvTransportService(_network);
        foreach (var track in tracks)
        {
            await transport.AddUriToSavedQueue(track.Id, playlist.Id, count, count);
            count++;
        }
    }

    public override async Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token) =>
        await HasSpeakerAsync()
            ? (await _client.Playlists.GetSonosPlaylists()).Select(ToPlaylist).ToList()
            : Enumerable.Empty<IxmeRenPlayList>();

    /// <summary>
    /// Forgets the speakers; the tabs look for them again.
    /// </summary>
    protected override async Task LogoutAsync()
    {
        SelectSpeaker(null);
        Sonos.UserInfo.Speakers.Clear();
        Sonos.UserInfo.AdditionalInfo = string.Empty;
        _network.AvailableSpeakers = new List<SonosSpeaker>();
        await ReloadTabsAsync();
    }

    private async Task DiscoverSpeakersAsync()
    {
        Sonos.Service.IsBusy = true;
        List<SonosSpeaker> speakers;
        try
        {
            speakers = await SonosSpeakerDiscoverer.DiscoverSonosSpeakers();
        }
        catch (Exception)
        {
            speakers = new List<SonosSpeaker>();
        }
        finally
        {
            Sonos.Service.IsBusy = false;
        }

        _network.AvailableSpeakers = speakers;
        Sonos.UserInfo.Speakers.Clear();
        foreach (var speaker in speakers)
        {
            Sonos.UserInfo.Speakers.Add(speaker);
        }

        SelectSpeaker(speakers.FirstOrDefault(x => x == _network.SelectedSpeaker) ?? speakers.FirstOrDefault());
    }

    private async Task<bool> HasSpeakerAsync()
    {
        if (_network.SelectedSpeaker == null)
        {
            await DiscoverAsync();
        }

        return _network.SelectedSpeaker != null;
    }

    private void SelectSpeaker(SonosSpeaker speaker)
    {
        _network.SelectedSpeaker = speaker;
        _libraryTracks = null;
        Sonos.UserInfo.SelectedSpeaker = speaker;
        Sonos.UserInfo.AdditionalInfo = speaker?.RoomName ?? NoSpeakerText;
    }

    /// <summary>
    /// The tracks under an item (an album, a playlist); none for an empty one.
    /// </summary>
    private async Task<List<IxmeRenTrack>> GetTracksAsync(string itemId)
    {
        try
        {
            return (await _client.Tracks.GetMediaItemTracks(itemId)).Select(ToTrack).ToList();
        }
        catch (BrowseResponseContainsNoElementsException)
        {
            return new List<IxmeRenTrack>();
        }
    }

    private void AddTab(string title, MediaItemKind kind, Func<Task<IEnumerable<IxmeRenModelBase>>> load,
        Func<IxmeRenWithTracksBase, Task<IEnumerable<IxmeRenTrack>>> loadTracks = null)
    {
        MediaItemsTabViewModel tab = null;
        tab = new MediaItemsTabViewModel(title, kind, async () =>
        {
            if (!await HasSpeakerAsync())
            {
                tab.EmptyText = NoSpeakerText;
                return Enumerable.Empty<IxmeRenModelBase>();
            }

            tab.EmptyText = tab.EmptyTabText;
            return await load();
        }, loadTracks ?? (async item => await GetTracksAsync(item.Id)))
        {
            Service = ServiceInfo,
            TracksPageKey = "SonosTracks"
        };
        Tabs.Add(tab);
    }

    private static IxmeRenPlayList ToPlaylist(SonosMediaItemBase playlist) => new()
    {
        Id = playlist.Id ?? string.Empty, Title = playlist.Title ?? string.Empty, ImageUrl = playlist.CoverUrl ?? string.Empty
    };

    private static IxmeRenTrack ToTrack(SonosTrack track) => new()
    {
        Id = track.Id ?? string.Empty,
        Title = track.Title ?? string.Empty,
        Artist = track.Creator ?? string.Empty,
        Album = track.Album ?? string.Empty,
        ImageUrl = track.CoverUrl ?? string.Empty
    };
}
