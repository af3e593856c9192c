using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Threading;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.Settings.Enums;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.AutoSyncModels.ReportModels;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Interfaces;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.Dj;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.ViewModels.ViewModels.MatchViewModels;
using IxmeRen.ViewModels.ViewModels.TransferViewModels;
using IxmeRen.ViewModels.ViewModels.TransferViewModels.TrialMode;
using ReactiveUI;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// The runs of the syncs: at start those that are due, and the selected ones now. A run reads the sync's items at
/// its source again, transfers the tracks added since the last run to the destination, and keeps what it found
/// (Paths.AutoSyncCaches), what changed (the reports, the result page, the web hooks) and how it went (the sync's
/// status, last synchronization and so its next one).
/// </summary>
public partial class AutoSyncViewModel
{
    private const string BackgroundArgument = "/startUpAutoSyncOnBackground";
    private static readonly HttpClient WebHooksClient = new() { Timeout = TimeSpan.FromSeconds(30) };
    private readonly SemaphoreSlim _runs = new(1, 1);
    private DispatcherTimer _timer;

    /// <summary>
    /// What one run of a sync did.
    /// </summary>
    private sealed record RunOutcome(AutoSyncModel Model, AutoSyncResult Result, AutoSyncItemsReport<IxmeRenAlbum> Albums);

    /// <summary>
    /// Loads the saved syncs at start and runs those that are due: always when the program opens, and in the
    /// background start (the program started at the system's start) when the StartupAutoSyncs setting is on. While
    /// the program is open, the syncs run on schedule: each minute those that are due and whose services are
    /// signed in to.
    /// </summary>
    public Task StartInitialAutoSync() => OnUiThreadAsync(async () =>
    {
        AutoSyncModels.Clear();
        foreach (var model in AutoSyncJson.Load<List<AutoSyncModel>>(Paths.AutoSyncModels))
        {
            Add(model);
        }

        this.RaisePropertyChanged(nameof(AvailableTags));
        ApplyFilter();
        var isBackground = Environment.GetCommandLineArgs().Contains(BackgroundArgument);
        if (!isBackground || IsSettingOn(SettingsOptionType.StartupAutoSyncs))
        {
            var now = DateTime.Now;
            await RunAsync(AutoSyncModels.Where(x => x.IsDue(now)).ToList());
        }

        if (!isBackground && _timer == null)
        {
            _timer = new DispatcherTimer(TimeSpan.FromMinutes(1), DispatcherPriority.Background, async (_, _) =>
            {
                var now = DateTime.Now;
                await RunAsync(AutoSyncModels.Where(x => x.IsDue(now) && IsReady(x.From) && IsReady(x.To)).ToList());
            });
            _timer.Start();
        }
    });

    private bool IsReady(string name) => _sections.FirstOrDefault(x => x.Name == name) is { RequiresSignIn: false };

    /// <summary>
    /// Runs the selected syncs now; the result page shows what changed.
    /// </summary>
    private async Task StartSelectedAsync()
    {
        var models = AutoSyncModels.Where(x => x.IsSelected).ToList();
        if (models.Count == 0)
        {
            return;
        }

        await RunAsync(models);
        Navigate("AutoSyncResultPage");
    }

    /// <summary>
    /// Runs the syncs one after another, or all at once with the RunSyncsInParallel setting; then keeps their
    /// caches, reports and states, and posts the results to the web hooks.
    /// </summary>
    private async Task RunAsync(IReadOnlyList<AutoSyncModel> models)
    {
        if (models.Count == 0)
        {
            return;
        }

        await _runs.WaitAsync();
        try
        {
            await RunAllAsync(models);
        }
        finally
        {
            _runs.Release();
        }
    }

    private async Task RunAllAsync(IReadOnlyList<AutoSyncModel> models)
    {
        var caches = AutoSyncJson.Load<AutoSyncCaches>(Paths.AutoSyncCaches);
        var outcomes = new List<RunOutcome>();
        if (IsSettingOn(SettingsOptionType.RunSyncsInParallel))
        {
            outcomes.AddRange(await Task.WhenAll(models.Select(x => RunAsync(x, caches))));
        }
        else
        {
            foreach (var model in models)
            {
                outcomes.Add(await RunAsync(model, caches));
            }
        }

        AutoSyncJson.Save(Paths.AutoSyncCaches, caches);
        var tracks = AutoSyncJson.Load<List<AutoSyncItemsReport<IxmeRenTrack>>>(Paths.AutoSyncTracksReport);
        tracks.AddRange(outcomes.Where(x => x.Model.Status == AutoSyncModel.Succeeded).Select(x => x.Result.Tracks));
        AutoSyncJson.Save(Paths.AutoSyncTracksReport, tracks);
        var albums = AutoSyncJson.Load<List<AutoSyncItemsReport<IxmeRenAlbum>>>(Paths.AutoSyncAlbumsReport);
        albums.AddRange(outcomes.Where(x => x.Model.SyncType == nameof(SyncType.Albums) && x.Model.Status == AutoSyncModel.Succeeded)
            .Select(x => x.Albums));
        AutoSyncJson.Save(Paths.AutoSyncAlbumsReport, albums);
        Save();
        ApplyFilter();
        Result = outcomes.Count == 1
            ? outcomes[0].Result
            : new AutoSyncResult
            {
                Playlist = new IxmeRenPlayList { Title = string.Join(", ", outcomes.Select(x => x.Model.Name)) },
                Tracks = new AutoSyncItemsReport<IxmeRenTrack>
                {
                    Date = DateTime.Now,
                    Added = outcomes.SelectMany(x => x.Result.Tracks.Added).ToList(),
                    Removed = outcomes.SelectMany(x => x.Result.Tracks.Removed).ToList()
                }
            };
        await PostToWebHooksAsync(outcomes);
    }

    /// <summary>
    /// One run of a sync: each of its items read at the source, the tracks it didn't hold at the last run
    /// transferred, what it holds now kept. A run that fails keeps the sync's last synchronization (so that it is
    /// still due) and its cache, and tells the error in the sync's status.
    /// </summary>
    private async Task<RunOutcome> RunAsync(AutoSyncModel model, AutoSyncCaches caches)
    {
        var now = DateTime.Now;
        var result = new AutoSyncResult
        {
            Playlist = new IxmeRenPlayList { Title = model.Name },
            Tracks = new AutoSyncItemsReport<IxmeRenTrack> { AutoSyncId = model.Id, Date = now }
        };
        var albums = new AutoSyncItemsReport<IxmeRenAlbum> { AutoSyncId = model.Id, Date = now };
        var destination = _sections.FirstOrDefault(x => x.Name == model.To);
        var djFile = (destination as DjSectionViewModel)?.FilePath;
        try
        {
            destination = SectionOf(model.To);
            if (destination is DjSectionViewModel dj && !string.IsNullOrEmpty(model.FolderPath))
            {
                // A DJ program's file: the sync's own, in its folder.
                var name = string.Concat(model.Name.Split(System.IO.Path.GetInvalidFileNameChars()));
                dj.FilePath = System.IO.Path.Combine(model.FolderPath, $"{name}.{dj.FileType.Extensions.FirstOrDefault()}");
            }

            var items = await ReadItemsAsync(model);
            var cache = caches.Caches.FirstOrDefault(x => x.AutoSyncId == model.Id);
            var data = model.SynchronizationDestinationData;
            var removing = model.Options.Contains(IxmeRen.ViewModels.ViewModels.AutoSyncCreationViewModel.RemoveTracksOption) && destination.CanRemoveTracks;
            if (removing)
            {
                await RefreshAsync(destination);
            }

            // The destination's playlists (where it lists them): a sync's playlist that is gone is made and filled anew.
            var playlists = (await destination.GetPlaylistsAsync(CancellationToken.None)).ToList();
            var found = new Dictionary<string, List<string>>();
            var notFound = 0;
            for (var i = 0; i < items.Count; i++)
            {
                var item = items[i];
                var key = ItemKey(item);
                var tracks = item.AllTracks.ToList();
                var known = cache != null && cache.TrackIdsByItem.TryGetValue(key, out var ids) ? ids.ToHashSet() : null;
                var playlist = i < data.ItemIds.Count
                    ? playlists.FirstOrDefault(x => x.Id == data.ItemIds[i]) ?? (playlists.Count == 0
                        ? new IxmeRenPlayList { Id = data.ItemIds[i], Title = data.ItemTitles.ElementAtOrDefault(i) ?? item.Title }
                        : null)
                    : null;
                if (playlist == null && i < data.ItemIds.Count)
                {
                    known = null;
                }

                var removed = (known ?? new HashSet<string>()).Except(tracks.Select(TrackKey)).ToHashSet();
                var added = tracks.Where(x => known == null || !known.Contains(TrackKey(x))).GroupBy(TrackKey).Select(x => x.First()).ToList();
                var waiting = TrialLeftOut(added);
                added = added.Except(waiting).ToList();
                var copied = await TransferAsync(model, i, item, added, destination, playlist, CancellationToken.None);
                result.Tracks.Added.AddRange(copied);
                result.Tracks.Removed.AddRange(removed.Select(x => new IxmeRenTrack { Title = x }));
                notFound += added.Count - copied.Count;
                if (copied.Count > 0 && item is IxmeRenAlbum album)
                {
                    albums.Added.Add(album);
                }

                // With the option, what the source no longer holds is taken out of the destination's playlist.
                var taken = removing && playlist != null ? playlist.AllTracks.Where(x => removed.Contains(TrackKey(x))).ToList() : null;
                if (taken?.Count > 0)
                {
                    await destination.RemoveTracksFromPlaylistAsync(playlist, taken, CancellationToken.None);
                }

                found[key] = tracks.Select(TrackKey).Except(waiting.Select(TrackKey)).Distinct().ToList();
            }

            if (cache == null)
            {
                cache = new AutoSyncCache { AutoSyncId = model.Id };
                caches.Caches.Add(cache);
            }

            cache.Date = now;
            cache.TrackIdsByItem = found;
            if (items.Count == 1)
            {
                result.Playlist = new IxmeRenPlayList { Id = items[0].Id, Title = items[0].Title, ImageUrl = items[0].ImageUrl };
            }

            model.LastSynchronized = now;
            model.Status = AutoSyncModel.Succeeded;
            model.StatusDescription = string.Format(LocalizationProvider.Localization.Strings["AutoSyncCopied"],
                result.Tracks.Added.Count, notFound);
        }
        catch (Exception exception)
        {
            IxmeRenLogger.Logger.LogException(exception, $"The auto sync {model.Name} failed");
            model.Status = AutoSyncModel.Failed;
            model.StatusDescription = exception.Message;
        }
        finally
        {
            if (destination is DjSectionViewModel dj)
            {
                dj.FilePath = djFile;
            }
        }

        return new RunOutcome(model, result, albums);
    }

    /// <summary>
    /// The transfer of a sync's item, as the transfer searches and writes without its pages: the tracks (but the
    /// ignored ones) searched at the destination and graded (TransferSearch), and those that the transfer settings'
    /// lowest grade accepts added to the item's playlist there (the one chosen for the sync or made at its first run,
    /// else one made now with the item's title). The item's tracks that were written are given back.
    /// </summary>
    private async Task<IReadOnlyList<IxmeRenTrack>> TransferAsync(AutoSyncModel model, int index, IxmeRenWithTracksBase item,
        IReadOnlyList<IxmeRenTrack> tracks, SectionViewModelBase destination, IxmeRenPlayList playlist, CancellationToken token)
    {
        var settings = _mainViewModel.SettingsVM;
        var search = new TransferSearch(destination, settings, settings);
        var ignored = new IgnoredTracksList(Paths.IgnoredTracks);
        var results = new List<TrackMatchResult>();
        foreach (var track in tracks.Where(x => !ignored.Contains(x)))
        {
            results.Add(await search.SearchAsync(track, token));
        }

        if (playlist == null)
        {
            var data = model.SynchronizationDestinationData;
            playlist = await destination.CreatePlaylistAsync(item.Title, item.Description, token);
            if (index < data.ItemIds.Count)
            {
                data.ItemIds[index] = playlist.Id ?? string.Empty;
                data.ItemTitles[index] = playlist.Title ?? item.Title;
            }
            else
            {
                data.ItemIds.Add(playlist.Id ?? string.Empty);
                data.ItemTitles.Add(playlist.Title ?? item.Title);
            }

            model.DestinationPlaylistTitle = data.ToString();
        }

        var accepted = results.Where(x => x.IsAccepted(SettingsViewModel.TransferSettingsTab.SelectedSearchResultFilterCategory)).ToList();
        if (accepted.Count > 0)
        {
            await destination.AddTracksToPlaylistAsync(playlist, accepted.Select(x => x.FoundTrack).ToList(), token);
        }

        return accepted.Select(x => x.DesiredTrack).ToList();
    }

    /// <summary>
    /// Without a full licence, the trial's limit holds as in a transfer: the tracks beyond what the trial still
    /// transfers today (the others are counted) wait for a later run.
    /// </summary>
    private static IReadOnlyList<IxmeRenTrack> TrialLeftOut(IReadOnlyList<IxmeRenTrack> tracks)
    {
        if (IxmeRenLogin.LicenseInfo.IsFullLicense)
        {
            return Array.Empty<IxmeRenTrack>();
        }

        var tracker = Paths.TransferTracker.CreateOrReadJson(new Tracker()).Data ?? new Tracker();
        var taken = Math.Min(tracks.Count, TransferTrialModeViewModel.TracksLeft(tracker, DateTime.Today));
        TransferTrialModeViewModel.Count(tracker, DateTime.Today, taken);
        DataReadWriter.Save(Paths.TransferTracker, tracker);
        return tracks.Skip(taken).ToList();
    }

    /// <summary>
    /// The sync's items as its source holds them now (read again), each with its tracks; a sync of tracks has one
    /// item of all the source's tracks.
    /// </summary>
    private async Task<IReadOnlyList<IxmeRenWithTracksBase>> ReadItemsAsync(AutoSyncModel model)
    {
        var source = SectionOf(model.From);
        var type = System.Enum.Parse<SyncType>(model.SyncType);
        var tab = TabOf(source, type) ?? throw new InvalidOperationException(
            string.Format(LocalizationProvider.Localization.Strings["AutoSyncItemMissing"], model.SourcePlaylistTitle, source.Name));
        await RefreshAsync(source);
        await tab.LoadAsync();
        tab.IsLoaded = true;
        if (type == SyncType.Tracks)
        {
            return new[] { new IxmeRenPlayList { Id = tab.Title, Title = model.Name, AllTracks = new ObservableCollection<IxmeRenTrack>(tab.Tracks) } };
        }

        var items = tab.MediaItems.OfType<IxmeRenWithTracksBase>().Where(x => IsOneOf(x, model.SynchronizationSourceData)).ToList();
        if (items.Count == 0)
        {
            throw new InvalidOperationException(
                string.Format(LocalizationProvider.Localization.Strings["AutoSyncItemMissing"], model.SourcePlaylistTitle, source.Name));
        }

        foreach (var item in items.Where(x => x.AllTracks.Count == 0))
        {
            await tab.LoadItemTracksAsync(item);
        }

        return items;
    }

    /// <summary>
    /// The section of a sync's side; it throws when the program has none of that name or it isn't signed in to.
    /// </summary>
    private SectionViewModelBase SectionOf(string name)
    {
        var section = _sections.FirstOrDefault(x => x.Name == name)
                      ?? throw new InvalidOperationException(string.Format(LocalizationProvider.Localization.Strings["AutoSyncServiceMissing"], name));
        return section.RequiresSignIn
            ? throw new InvalidOperationException(string.Format(LocalizationProvider.Localization.Strings["AutoSyncSignIn"], name))
            : section;
    }

    /// <summary>
    /// Makes a section read its library again: the files and pages of a source of them are read anew, the tabs
    /// of any section are read again when next shown.
    /// </summary>
    public static async Task RefreshAsync(SectionViewModelBase section)
    {
        switch (section)
        {
            case IImportedResourcesService<ImportedFile> files:
                await files.SaveAndReloadAsync();
                break;
            case IImportedResourcesService<ImportedWebUrl> webUrls:
                await webUrls.SaveAndReloadAsync();
                break;
            default:
                await section.ReloadTabsAsync();
                break;
        }
    }

    /// <summary>
    /// A section's tab of the items of a sync type.
    /// </summary>
    public static MediaItemsTabViewModel TabOf(SectionViewModelBase section, SyncType type) =>
        section.Tabs.OfType<MediaItemsTabViewModel>().FirstOrDefault(x => KindOf(x) == type);

    public static SyncType? KindOf(TabViewModelBase tab) =>
        tab is MediaItemsTabViewModel items && System.Enum.TryParse<SyncType>(items.Kind.ToString(), out var type) ? type : null;

    /// <summary>
    /// What a tab lists: its tracks for a tab of tracks, else its items.
    /// </summary>
    public static IEnumerable<IxmeRenModelBase> ItemsOf(MediaItemsTabViewModel tab) =>
        KindOf(tab) == SyncType.Tracks ? tab.Tracks : tab.MediaItems;

    /// <summary>
    /// True when the item is one that a sync's side keeps (by its id, else by its title).
    /// </summary>
    public static bool IsOneOf(IxmeRenModelBase item, AutoSyncItemsData data) =>
        data.ItemIds.Select((id, i) => string.IsNullOrEmpty(id) ? item.Title == data.ItemTitles.ElementAtOrDefault(i) : item.Id == id).Any(x => x);

    private static string ItemKey(IxmeRenModelBase item) => string.IsNullOrEmpty(item.Id) ? item.Title : item.Id;

    /// <summary>
    /// A track as the caches know it: its artist and title.
    /// </summary>
    private static string TrackKey(IxmeRenTrack track) => $"{track.Artist} - {track.Title}";

    private bool IsSettingOn(SettingsOptionType option) => _mainViewModel?.SettingsVM?.IsSettingOptionRequired(option) ?? false;

    /// <summary>
    /// Posts each run's result as JSON to the web hooks' addresses, when the setting is on.
    /// </summary>
    private static async Task PostToWebHooksAsync(IEnumerable<RunOutcome> outcomes)
    {
        var webHooks = SettingsViewModel.WebHooksSettingsTab.Settings;
        if (!webHooks.IsWebHooksEnabled)
        {
            return;
        }

        foreach (var outcome in outcomes)
        {
            var model = outcome.Model;
            var json = AutoSyncJson.Serialize(new
            {
                model.Id, model.Name, model.SyncType, model.From, model.To, model.Status, model.StatusDescription,
                model.LastSynchronized, outcome.Result.Tracks
            });
            foreach (var url in webHooks.Endpoints.Select(x => x.Url).Where(x => Uri.IsWellFormedUriString(x, UriKind.Absolute)).ToList())
            {
                try
                {
                    using var content = new StringContent(json, Encoding.UTF8, "application/json");
                    (await WebHooksClient.PostAsync(url, content)).Dispose();
                }
                catch (Exception exception)
                {
                    IxmeRenLogger.Logger.LogException(exception, $"The auto sync's result wasn't posted to {url}");
                }
            }
        }
    }

    private static Task OnUiThreadAsync(Func<Task> action) =>
        Dispatcher.UIThread.CheckAccess() ? action() : Dispatcher.UIThread.InvokeAsync(action);
}
