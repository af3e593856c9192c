/*
 * Drives the auto-sync view model end to end under Avalonia's headless xUnit runner. The source is
 * a CSV file section imported from a temp file. The target is either the in-memory Destination or
 * a second file section. Tests either create a sync through the pages and commands or seed the
 * saved list with AutoSyncJson.Save. They then run StartInitialAutoSync or StartSelectedAutoSync
 * and check the destination contents, the saved models and the run result. Dispose puts the
 * previous program folder back and deletes the temp folder with everything the runs wrote.
 */
using System.Reactive.Linq;
using Avalonia.Headless.XUnit;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.AutoSync;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.Filter;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.MusicServices.Files;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using Xunit;

namespace IxmeRen.Tests.AutoSync;

/// <summary>
/// The auto-sync's jobs on its view model, with a CSV file's section as the source and a destination that keeps
/// what is written to it; the program's folder a temp folder.
/// </summary>
public class AutoSyncTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own empty folder.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-autosync").FullName;
    /// <summary>
    /// Keeps the previous value of the static folder so that Dispose can restore it for other test
    /// classes.
    /// </summary>
    private readonly string _appFolder = IxmeRenLogin.AppLocalFolder;

    public AutoSyncTests()
    {
        IxmeRenLogin.AppLocalFolder = _folder;
    }

    public void Dispose()
    {
        IxmeRenLogin.AppLocalFolder = _appFolder;
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// A media server as a destination: it finds every track but those of "Nobody", and keeps its playlists.
    /// </summary>
    private sealed class Destination : SectionViewModelBase
    {
        public Destination() : base("Media server", ServicesGroupKind.MediaServers)
        {
        }

        /// <summary>
        /// When set, both the search and the playlist listing throw an HttpRequestException. The
        /// failure test expects its message as the sync's status description.
        /// </summary>
        public bool IsUnreachable { get; set; }

        public Dictionary<string, List<string>> Playlists { get; } = new();

        public override bool CanSearch => true;

        public override bool CanCreatePlaylist => true;

        /// <summary>
        /// Each found track gets the id server- plus its title. This lets tests read a destination
        /// playlist as a list such as server-One, server-Two.
        /// </summary>
        public override Task<IReadOnlyList<IxmeRenTrack>> SearchTracksAsync(IxmeRenTrack track, CancellationToken token) =>
            IsUnreachable
                ? throw new HttpRequestException("Connection refused (127.0.0.1:9)")
                : Task.FromResult<IReadOnlyList<IxmeRenTrack>>(track.Artist == "Nobody"
                    ? Array.Empty<IxmeRenTrack>()
                    : new[] { new IxmeRenTrack { Id = "server-" + track.Title, Title = track.Title, Artist = track.Artist } });

        public override Task<IxmeRenPlayList> CreatePlaylistAsync(string title, string description, CancellationToken token)
        {
            // Ids are numbered from the current count. After Playlists is cleared and one entry
            // added, the next created playlist is therefore playlist-2.
            var id = "playlist-" + (Playlists.Count + 1);
            Playlists[id] = new List<string>();
            return Task.FromResult(new IxmeRenPlayList { Id = id, Title = title });
        }

        /// <summary>
        /// Lists only the ids currently in Playlists, so removing an entry makes that playlist look
        /// deleted to the sync.
        /// </summary>
        public override Task<IEnumerable<IxmeRenPlayList>> GetPlaylistsAsync(CancellationToken token) =>
            IsUnreachable
                ? throw new HttpRequestException("Connection refused (127.0.0.1:9)")
                : Task.FromResult(Playlists.Keys.Select(x => new IxmeRenPlayList { Id = x }));

        public override Task AddTracksToPlaylistAsync(IxmeRenPlayList playlist, IReadOnlyList<IxmeRenTrack> tracks, CancellationToken token)
        {
            // Appends ids in the order given, so assertions on playlist contents also check their
            // order.
            Playlists[playlist.Id].AddRange(tracks.Select(x => x.Id));
            return Task.CompletedTask;
        }
    }

    private string WriteCsv(string name, string rows)
    {
        var path = Path.Combine(_folder, name);
        // Every file gets the same Title,Artist header, so callers pass only data rows, each
        // ending in a newline.
        File.WriteAllText(path, "Title,Artist\n" + rows);
        return path;
    }

    private static async Task<FileSectionViewModel> CsvSectionAsync(string path)
    {
        var section = new FileSectionViewModel("CSV", new IxmeRenFileType("CSV", "csv"), "Import CSV", FileReaders.Csv,
            (MediaItemKind.Playlists, Paths.CsvPlaylists));
        // Assert.True stops the test early if the file could not be imported.
        Assert.True(await section.ImportFileAsync(path));
        return section;
    }

    /// <summary>
    /// The imported file yields exactly one playlist, and a sync stores that playlist's id as its
    /// source item.
    /// </summary>
    private static string PlaylistId(SectionViewModelBase section) =>
        AutoSyncViewModel.TabOf(section, SyncType.Playlists).MediaItems.Single().Id;

    /// <summary>
    /// Links the CSV section to the Destination by their names. road is the title the imported
    /// road.csv playlist gets, as the first test's saved SourcePlaylistTitle shows.
    /// </summary>
    private static AutoSyncModel Sync(string name, string playlistId, DateTime start) => new()
    {
        Name = name, From = "CSV", To = "Media server", SyncType = nameof(SyncType.Playlists), StartDate = start,
        SynchronizationSourceData = { ItemIds = { playlistId }, ItemTitles = { "road" } }
    };

    /// <summary>
    /// The main view model with its settings, which the transfer's search reads.
    /// </summary>
    private static MainViewModel NewMain()
    {
        var main = new MainViewModel();
        // Runs only the build step whose message is Settings. Single fails if that step is missing
        // or appears twice.
        main.BuildSteps().Single(x => x.Message == "Settings").Build();
        return main;
    }

    private static async Task Until(Func<bool> condition)
    {
        // Polls every 10 ms for up to 300 tries, about three seconds. It then asserts once more,
        // so a timeout fails the test instead of passing silently.
        for (var i = 0; i < 300 && !condition(); i++)
            await Task.Delay(10);
        Assert.True(condition());
    }

    [AvaloniaFact]
    public async Task ASyncSetUpOnThePagesIsSavedAndListedInMySyncs()
    {
        var source = await CsvSectionAsync(WriteCsv("road.csv", "One,A\n"));
        var main = NewMain();
        var destination = new Destination();
        var autoSync = new AutoSyncViewModel(main, new SectionViewModelBase[] { source, destination });
        var sides = autoSync.Creation;

        await autoSync.AddAutoSyncCommand.Execute();
        sides.SourceModel.SelectedService = sides.SourceModel.Services.Single(x => x.Section == source);
        // Choosing the source service loads its playlists in the background. The test waits for
        // the one imported playlist to appear before selecting it.
        await Until(() => autoSync.Playlists.Source.Items.Count == 1);
        sides.SourceModel.SelectedSourceItem = autoSync.Playlists.Source.Items[0];
        // Captured when only the source has been chosen; the main view model must not count as
        // configured yet.
        var chosenBeforeDestination = main.IsValidConfigured;
        sides.DestinationModel.SelectedService = sides.DestinationModel.Services.Single(x => x.Section == destination);
        await sides.AddAutoSyncCommand.Execute();
        var creation = autoSync.AutoSyncCreationViewModel;
        creation.SyncName = "Road trip";
        creation.SelectedSynchronizationPeriod = SynchronizationPeriod.Week;
        await creation.CreateCommand.Execute();

        Assert.False(chosenBeforeDestination);
        var saved = Assert.Single(AutoSyncJson.Load<List<AutoSyncModel>>(Paths.AutoSyncModels));
        // A Week period is stored as seven days.
        Assert.Equal(("Road trip", "CSV", "Media server", "Playlists", TimeSpan.FromDays(7), "road"),
            (saved.Name, saved.From, saved.To, saved.SyncType, saved.SynchronizationPeriod, saved.SourcePlaylistTitle));
        Assert.Equal(PlaylistId(source), Assert.Single(saved.SynchronizationSourceData.ItemIds));
        Assert.Equal("Road trip", Assert.Single(autoSync.VisibleAutoSyncModels).Name);
    }

    [AvaloniaFact]
    public async Task ADueSyncRunAtStartCopiesWhatTheSourceGotSinceItsLastRun()
    {
        var path = WriteCsv("road.csv", "One,A\nLost,Nobody\n");
        var source = await CsvSectionAsync(path);
        var destination = new Destination();
        var sections = new SectionViewModelBase[] { source, destination };
        // Both syncs use the same playlist. Road started an hour ago and is due; Later starts
        // tomorrow and must not run.
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel>
        {
            Sync("Road", PlaylistId(source), DateTime.Now.AddHours(-1)), Sync("Later", PlaylistId(source), DateTime.Now.AddDays(1))
        });
        // The first run copies One. Lost, by Nobody, is not found, so it is not copied.
        await new AutoSyncViewModel(NewMain(), sections).StartInitialAutoSync();

        // A track is added to the file, and a day goes by.
        File.AppendAllText(path, "Two,B\n");
        var models = AutoSyncJson.Load<List<AutoSyncModel>>(Paths.AutoSyncModels);
        // Back-dating the last run by a day makes Road due again. It keeps the destination
        // playlist id from the first run.
        models[0].LastSynchronized = DateTime.Now.AddDays(-1);
        AutoSyncJson.Save(Paths.AutoSyncModels, models);
        var restarted = new AutoSyncViewModel(NewMain(), sections);
        await restarted.StartInitialAutoSync();

        var playlist = Assert.Single(destination.Playlists);
        // The second run adds only Two to the same playlist, so One is not copied twice.
        Assert.Equal(new[] { "server-One", "server-Two" }, playlist.Value);
        // The run result lists only what the source gained since the last run.
        Assert.Equal(new[] { "Two" }, restarted.Result.Tracks.Added.Select(x => x.Title));
        var (road, later) = (restarted.AutoSyncModels[0], restarted.AutoSyncModels[1]);
        Assert.Equal((AutoSyncModel.Succeeded, playlist.Key), (road.Status, Assert.Single(road.SynchronizationDestinationData.ItemIds)));
        Assert.True(road.NextSynchronization > DateTime.Now.AddHours(23));
        // Later has never run, so its status is empty and it has no last run time.
        Assert.Equal((string.Empty, null), (later.Status, later.LastSynchronized));
    }

    [AvaloniaFact]
    public async Task ASyncWhosePlaylistIsGoneFromTheDestinationFillsANewOneWithAllItsTracks()
    {
        var source = await CsvSectionAsync(WriteCsv("road.csv", "One,A\nTwo,B\n"));
        var destination = new Destination();
        var sections = new SectionViewModelBase[] { source, destination };
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel> { Sync("Road", PlaylistId(source), DateTime.Now.AddHours(-1)) });
        var autoSync = new AutoSyncViewModel(NewMain(), sections);
        await autoSync.StartInitialAutoSync();
        // Clearing the Destination and adding an unrelated playlist makes the stored playlist
        // vanish. It also makes the next created playlist playlist-2.
        destination.Playlists.Clear();
        destination.Playlists["other"] = new List<string>();

        autoSync.AutoSyncModels[0].IsSelected = true;
        await autoSync.StartSelectedAutoSync.Execute();

        // Because the old copy is gone, the new playlist receives every source track, not just the
        // changes.
        Assert.Equal(new[] { "server-One", "server-Two" }, destination.Playlists["playlist-2"]);
        // The sync now points at the new playlist instead of the vanished one.
        Assert.Equal("playlist-2", Assert.Single(autoSync.AutoSyncModels[0].SynchronizationDestinationData.ItemIds));
    }

    [AvaloniaFact]
    public async Task WithItsOptionASyncTakesOutOfTheDestinationWhatTheSourceNoLongerHolds()
    {
        var path = WriteCsv("road.csv", "One,A\nTwo,B\n");
        var source = await CsvSectionAsync(path);
        // A second file section serves as the destination, with its own store file in the temp
        // folder.
        var copies = new FileSectionViewModel("CSV copies", new IxmeRenFileType("CSV", "csv"), "Import CSV", FileReaders.Csv,
            (MediaItemKind.Playlists, Path.Combine(_folder, "copies.json")));
        var sync = Sync("Road", PlaylistId(source), DateTime.Now.AddHours(-1));
        sync.To = copies.Name;
        // With this option, the sync also removes from the destination any tracks the source no
        // longer holds.
        sync.Options.Add(AutoSyncCreationViewModel.RemoveTracksOption);
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel> { sync });
        var autoSync = new AutoSyncViewModel(NewMain(), new SectionViewModelBase[] { source, copies });
        await autoSync.StartInitialAutoSync();
        // The file destination writes one playlist file under the temp folder's Playlists
        // directory. Its first content is kept for comparison.
        var written = Assert.Single(Directory.GetFiles(Path.Combine(_folder, "Playlists")));
        var first = File.ReadAllText(written);

        // Rewriting the file without Two leaves One as the only source track.
        File.WriteAllText(path, "Title,Artist\nOne,A\n");
        autoSync.AutoSyncModels[0].IsSelected = true;
        await autoSync.StartSelectedAutoSync.Execute();

        Assert.Contains("Two", first);
        Assert.Equal(AutoSyncModel.Succeeded, autoSync.AutoSyncModels[0].Status);
        Assert.DoesNotContain("Two", File.ReadAllText(written));
        Assert.Contains("One", File.ReadAllText(written));
        // The removed track is reported in the destination's form, artist then title: B - Two.
        Assert.Equal(new[] { "B - Two" }, autoSync.Result.Tracks.Removed.Select(x => x.Title));
    }

    [AvaloniaFact]
    public async Task WithoutALicenceARunCopiesWhatTheTrialLeftTodayAndALaterRunTheRest()
    {
        var source = await CsvSectionAsync(WriteCsv("road.csv", "One,A\nTwo,B\nThree,C\n"));
        var destination = new Destination();
        // Seeds the tracker with today's date and 23 tracks already counted. With that count, the
        // run copies only two of the three tracks.
        DataReadWriter.Save(Paths.TransferTracker, new Tracker { TrialDay = DateTime.Today.ToString("yyyy-MM-dd"), TrialDayTracksCount = 23 });
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel> { Sync("Road", PlaylistId(source), DateTime.Now.AddHours(-1)) });
        var autoSync = new AutoSyncViewModel(NewMain(), new SectionViewModelBase[] { source, destination });
        await autoSync.StartInitialAutoSync();
        var today = destination.Playlists.Single().Value.ToList();

        // A fresh tracker clears today's count, so the next run appends the remaining track,
        // Three, to the same playlist.
        DataReadWriter.Save(Paths.TransferTracker, new Tracker());
        autoSync.AutoSyncModels[0].IsSelected = true;
        await autoSync.StartSelectedAutoSync.Execute();

        // The trial-limited run stopped after two tracks, in source order.
        Assert.Equal(new[] { "server-One", "server-Two" }, today);
        Assert.Equal(new[] { "server-One", "server-Two", "server-Three" }, destination.Playlists.Single().Value);
    }

    [AvaloniaFact]
    public async Task ASyncWhoseDestinationCantBeReachedEndsWithItsErrorAndStaysDue()
    {
        var source = await CsvSectionAsync(WriteCsv("road.csv", "One,A\n"));
        var destination = new Destination { IsUnreachable = true };
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel> { Sync("Road", PlaylistId(source), DateTime.Now.AddHours(-1)) });
        var autoSync = new AutoSyncViewModel(NewMain(), new SectionViewModelBase[] { source, destination });

        await autoSync.StartInitialAutoSync();

        var model = Assert.Single(autoSync.AutoSyncModels);
        Assert.Equal((AutoSyncModel.Failed, "Connection refused (127.0.0.1:9)"), (model.Status, model.StatusDescription));
        // A failed run leaves the sync due at the current time, so the next start tries it again.
        // No cache is written for it.
        Assert.True(model.IsDue(DateTime.Now));
        Assert.Empty(AutoSyncJson.Load<AutoSyncCaches>(Paths.AutoSyncCaches).Caches);
        // The Failed status is also saved, so it survives a restart.
        Assert.Equal(AutoSyncModel.Failed, Assert.Single(AutoSyncJson.Load<List<AutoSyncModel>>(Paths.AutoSyncModels)).Status);
    }

    [AvaloniaFact]
    public async Task MySyncsColumnFiltersLetThroughTheCheckedValuesAndTheSearchText()
    {
        var later = DateTime.Now.AddDays(1);
        // All four syncs start tomorrow, so StartInitialAutoSync loads them without running any.
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel>
        {
            new() { Name = "one", From = "CSV", To = "Jellyfin", SyncType = "Playlists", StartDate = later },
            new() { Name = "two", From = "JSON", To = "Jellyfin", SyncType = "Playlists", StartDate = later },
            new() { Name = "three", From = "CSV", To = "Emby", SyncType = "Playlists", StartDate = later },
            new() { Name = "four", From = "CSV", To = "Emby", SyncType = "Albums", StartDate = later }
        });
        var autoSync = new AutoSyncViewModel(NewMain(), Array.Empty<SectionViewModelBase>());
        await autoSync.StartInitialAutoSync();
        string[] Visible() => autoSync.VisibleAutoSyncModels.Select(x => x.Name).ToArray();

        var from = autoSync.FilterLists[nameof(AutoSyncModel.From)];
        // The From list holds each distinct value once: CSV appears three times but is listed
        // once, before JSON.
        Assert.Equal(new[] { "CSV", "JSON" }, from.Select(x => x.Name));
        from[0].IsChecked = true;
        // Checking CSV lets through one and three. four is an Albums sync and stays out of the
        // visible list throughout, as the list after clearing shows.
        await autoSync.ApplyFilterCommand.Execute(new FilterResult { FilterProperty = nameof(AutoSyncModel.From), FilterItems = from });
        var checkedCsv = Visible();
        // The To filter has search text but no checked item. emb matches Emby regardless of case,
        // and together with the From filter this leaves three.
        await autoSync.ApplyFilterCommand.Execute(new FilterResult
            { FilterProperty = nameof(AutoSyncModel.To), SearchLineText = "emb", FilterItems = autoSync.FilterLists[nameof(AutoSyncModel.To)] });
        var andEmby = Visible();
        await autoSync.ClearFiltersCommand.Execute();

        Assert.Equal(new[] { "one", "three" }, checkedCsv);
        Assert.Equal(new[] { "three" }, andEmby);
        Assert.Equal(new[] { "one", "two", "three" }, Visible());
    }

    [AvaloniaFact]
    public async Task ExportedSyncsAreImportedBackAfterTheyWereDeleted()
    {
        AutoSyncJson.Save(Paths.AutoSyncModels, new List<AutoSyncModel>
        {
            new() { Name = "one", From = "CSV", To = "Emby", SyncType = "Playlists", StartDate = DateTime.Now.AddDays(1),
                SynchronizationSourceData = { ItemIds = { "a" }, ItemTitles = { "A" } } }
        });
        var autoSync = new AutoSyncViewModel(NewMain(), Array.Empty<SectionViewModelBase>());
        await autoSync.StartInitialAutoSync();
        var file = Path.Combine(_folder, "syncs.json");
        var exported = autoSync.AutoSyncModels[0];

        // The file is written before the delete, so the import reads the sync as it was.
        await autoSync.ExportCommand.Execute(file);
        exported.IsSelected = true;
        await autoSync.DeleteSelected.Execute();
        var afterDelete = autoSync.AutoSyncModels.Count;
        await autoSync.ImportCommand.Execute(file);

        Assert.Equal(0, afterDelete);
        var imported = Assert.Single(AutoSyncJson.Load<List<AutoSyncModel>>(Paths.AutoSyncModels));
        // Import keeps the exported id and start date as well as the names and source ids.
        Assert.Equal((exported.Id, "one", "Emby", "a", exported.StartDate), (imported.Id, imported.Name, imported.To,
            imported.SynchronizationSourceData.ItemIds.Single(), imported.StartDate));
    }
}
