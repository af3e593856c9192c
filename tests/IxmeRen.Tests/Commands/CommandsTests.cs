/*
 * Drives the program's view models and windows headlessly. Sections are built as the program
 * builds them, and commands run through a tab's ExecuteCommand and drop-down. Dialog windows are
 * caught by replacing GlobalContainer.NavigationContainer with one whose navigation manager
 * records each view it shows. The M3U and Jellyfin tests both use CreateAndDeleteNightAsync, so
 * both sections go through the same create, confirm, reload, delete, confirm, reload path. Each
 * instance has its own temp folder; Dispose restores the saved container, closes the caught
 * windows and deletes the folder.
 */
using System.Net;
using System.Net.Sockets;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Logging;
using Avalonia.Headless.XUnit;
using Egor92.MvvmNavigation;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.ViewModels.Commands;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.MediaServer;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.SearchModels;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.Models.VMCommandModels;
using IxmeRen.ViewModels.Services.CommandBuilders;
using IxmeRen.ViewModels.Services.MusicServices.Files;
using IxmeRen.ViewModels.Services.Navigation.Containers;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.CommandViewModels;
using IxmeRen.ViewModels.ViewModels.Commands;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;
using IxmeRen.ViewModels.ViewModels.SectionViewModels.MediaServers;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using IxmeRen.Views.Views.Commands;
using IxmeRen.Views.Views.Commands.ExportAsFile;
using ReactiveUI;
using Xunit;
using CommandNames = IxmeRen.ViewModels.Constants.Commands;

namespace IxmeRen.Tests.Commands;

/// <summary>
/// The commands of a section's tab as the program joins them: a file section (M3U) whose playlists are files and the
/// stand-in media server's Jellyfin section, their tabs' commands, their dialogs opened through the program's
/// navigation, and the files written.
/// </summary>
public sealed class CommandsTests : IDisposable
{
    /// <summary>
    /// The playlist "Road Mix" has four entries: Alpha by Ann, Beta by "Ann, Bob", Gamma by Cid and
    /// Delta by Ann. The smart-playlist test's expected titles are worked out from these artists
    /// and from how the titles end.
    /// </summary>
    private const string Mix = """
        #EXTM3U
        #PLAYLIST:Road Mix
        #EXTINF:200,Ann - Alpha
        /music/alpha.mp3
        #EXTINF:180,Ann, Bob - Beta
        /music/beta.mp3
        #EXTINF:240,Cid - Gamma
        /music/gamma.mp3
        #EXTINF:210,Ann - Delta
        /music/delta.mp3
        """;

    private readonly string _folder = Directory.CreateTempSubdirectory("ixmeren-commands").FullName;
    /// <summary>
    /// Captured when the instance is made, before OpenDialogsInWindows replaces the global
    /// container, so Dispose can put it back for the tests that follow.
    /// </summary>
    private readonly NavigationContainer _navigation = GlobalContainer.NavigationContainer;
    /// <summary>
    /// Filled by the Navigated handler, so Last() is always the most recently opened dialog.
    /// </summary>
    private readonly List<Window> _dialogs = new();

    public void Dispose()
    {
        GlobalContainer.NavigationContainer = _navigation;
        _dialogs.ForEach(x => x.Close());
        Directory.Delete(_folder, true);
    }

    [AvaloniaFact]
    public async Task A_playlist_created_from_a_tab_and_deleted_from_its_menu_is_a_file_of_the_section_then_is_not()
    {
        var (night, confirm, left) = await CreateAndDeleteNightAsync(await M3USectionAsync());
        // This file is read after the helper returns, so it checks what is on disk in the test
        // folder under the playlist's name, not the section's list.
        var written = await FileReaders.M3U(Path.Combine(_folder, "Night.m3u"), Encoding.UTF8);

        Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Delta" }, night.AllTracks.Select(x => x.Title));
        Assert.Equal("Night", Assert.Single(written.Playlists).Title);
        // The confirm dialog names what it deletes as the playlist title in quotes, followed by
        // "playlist".
        Assert.Equal("'Night' playlist", confirm.SelectedText);
        Assert.Equal(new[] { "Road Mix" }, left);
    }

    [AvaloniaFact]
    public async Task A_playlist_created_from_a_Jellyfin_tab_and_deleted_from_its_menu_is_on_the_media_server_then_is_not()
    {
        // Binding to port 0 lets the system pick a free port. The listener is stopped at once so
        // the server can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var address = $"127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}";
        probe.Stop();
        // The server accepts user ann with password secret and holds two tracks and one playlist,
        // Mix, which lists Beta before Alpha.
        using var server = new MediaServerStandIn($"http://{address}/", "ann", "secret", MediaLibrary.FromJson("""
            {"Tracks": [{"Name": "Alpha", "Artists": ["Ann"]}, {"Name": "Beta", "Artists": ["Bob"]}],
             "Playlists": [{"Name": "Mix", "Tracks": ["Beta", "Alpha"]}]}
            """));
        // Takes the section SectionsBuilder builds for Jellyfin, found by name among the sections
        // of that type.
        var jellyfin = SectionsBuilder.Build().OfType<EmbyJellyfinSectionViewModel>().Single(x => x.Name == "Jellyfin");
        var account = new AccountInfo();
        account.SaveCreds(new AuthorizationData("ann", "secret", address));
        Assert.True(await jellyfin.AuthorizeAsync(account));
        // Selecting the first tab loads it, so Mix is item 0 when the helper selects it.
        await jellyfin.SelectTabAsync(jellyfin.Tabs[0]);

        var (night, _, left) = await CreateAndDeleteNightAsync(jellyfin);

        // Night copies Mix, so it keeps the server's order: Beta, then Alpha.
        Assert.Equal(new[] { "Beta", "Alpha" }, night.AllTracks.Select(x => x.Title));
        Assert.Equal(new[] { "Mix" }, left);
    }

    /// <summary>
    /// SplitViewModel(10) splits ten tracks. Changing one count and running its command recomputes
    /// the other count.
    /// </summary>
    [Fact]
    public void The_split_keeps_its_counts_in_step_and_refuses_a_size_out_of_the_playlist()
    {
        var split = new SplitViewModel(10);
        var initial = (split.PlaylistCount, split.SongsPerPlaylist, split.IsConfirmEnabled);

        // Three playlists from ten tracks need ceil(10 / 3) = 4 songs each.
        split.PlaylistCount = "3";
        split.PlaylistCountChangedCommand.Execute(null);
        var songs = split.SongsPerPlaylist;
        // Two songs each gives 10 / 2 = 5 playlists.
        split.SongsPerPlaylist = "2";
        split.SongsCountChangedCommand.Execute(null);
        var count = split.PlaylistCount;
        // Zero playlists shows the split-size warning and turns confirm off.
        split.PlaylistCount = "0";
        split.PlaylistCountChangedCommand.Execute(null);
        var zero = (split.IsErrorVisible, split.ErrorMessage, split.IsConfirmEnabled);
        // Ten songs per playlist, the whole playlist, also leaves confirm off.
        split.SongsPerPlaylist = "10";
        split.SongsCountChangedCommand.Execute(null);

        Assert.Equal(("2", "5", true), initial);
        Assert.Equal("4", songs);
        Assert.Equal("5", count);
        Assert.Equal((true, CommandsTexts.SplitSizeWarning, false), zero);
        Assert.False(split.IsConfirmEnabled);
        // Split gives the remainder to the front parts: 10 items over 3 parts is 4, 3, 3, and the
        // first part holds items 1 to 4 in order.
        Assert.Equal(new[] { 4, 3, 3 }, SplitViewModel.Split(Enumerable.Range(1, 10).ToList(), 3).Select(x => x.Count));
        Assert.Equal(new[] { 1, 2, 3, 4 }, SplitViewModel.Split(Enumerable.Range(1, 10).ToList(), 3)[0]);
    }

    /// <summary>
    /// Rule 0 starts on the artist filter, whose options are Ann, Bob and Cid. Rule 1 keeps titles
    /// ending in "TA", which matches Beta and Delta, so the comparison ignores case.
    /// </summary>
    [AvaloniaFact]
    public async Task A_smart_playlist_of_two_rules_is_made_of_the_library_tracks_that_match_them()
    {
        var section = await M3USectionAsync();
        var smart = new CreateSmartPlaylistCommand(section);
        await smart.LoadLibraryAsync();
        // Adds a second rule; Rules[0] exists from the start.
        smart.AddRuleCommand.Execute(null);
        var artist = smart.Rules[0].SelectedFilterBuilder;
        artist.Value = "Ann";
        smart.Rules[1].SelectedFilterBuilder = smart.Rules[1].Filters.Single(x => x.FilterName == "Track");
        smart.Rules[1].SelectedFilterBuilder.SelectedLogicMode = (int)LogicFilterMode.EndsWith;
        smart.Rules[1].SelectedFilterBuilder.Value = "TA";

        // With artist "Ann" in its starting mode, Beta ("Ann, Bob") is not matched, so both rules
        // together leave only Delta. Under Contains, Beta also matches, giving Beta and Delta.
        // When any rule may match, the artist rule adds Alpha as well.
        var all = Titles(smart);
        artist.SelectedLogicMode = (int)LogicFilterMode.Contains;
        var contains = Titles(smart);
        // SelectedService holds the matching rule: either all rules must match, or any one of
        // them.
        smart.SelectedService = LogicMatchingRule.AnyRule;
        var any = Titles(smart);
        smart.SelectedService = LogicMatchingRule.AllRules;
        // The rule is set back to AllRules before creating, so the new playlist is the Beta and
        // Delta set.
        await ((ReactiveCommand<Unit, Unit>)smart.CreateCommand).Execute();
        var created = ((MediaItemsTabViewModel)section.Tabs[0]).MediaItems.OfType<IxmeRenPlayList>().Single(x => x.Title != "Road Mix");

        Assert.Equal(new[] { "Ann", "Bob", "Cid" }, artist.AvailableOptions);
        Assert.Equal(new[] { "Delta" }, all);
        Assert.Equal(new[] { "Beta", "Delta" }, contains);
        Assert.Equal(new[] { "Alpha", "Beta", "Delta" }, any);
        Assert.Equal(new[] { "Beta", "Delta" }, created.AllTracks.Select(x => x.Title));
    }

    [Theory]
    [InlineData("CSV")]
    [InlineData("TXT")]
    [InlineData("JSON")]
    [InlineData("M3U")]
    [InlineData("M3U8")]
    public async Task A_playlist_exported_as_a_file_is_read_back_by_its_section(string format)
    {
        var tracks = new[]
        {
            new IxmeRenTrack { Title = "Alpha", Artist = "Ann", Album = "First", Duration = "03:20" },
            new IxmeRenTrack { Title = "Beta", Artist = "Bob", Album = "Second", Duration = "03:00" }
        };
        var playlist = tracks.ToIxmeRenPlaylist("Road Mix");
        // ByName gives the format whose Extension is used to name the written file.
        var fileFormat = PlaylistFileFormat.ByName(format);
        // Each format is read back by its matching FileReaders method, which makes the test a
        // round trip.
        var reader = new Dictionary<string, Func<string, Encoding, Task<ImportedContent>>>
        {
            ["CSV"] = FileReaders.Csv, ["TXT"] = FileReaders.Txt, ["JSON"] = FileReaders.Json, ["M3U"] = FileReaders.M3U,
            ["M3U8"] = FileReaders.M3U8
        }[format];

        // ExportAsync returns the written paths, and one playlist must give exactly one file.
        var path = Assert.Single(await new ExportPlaylistCommand(new[] { playlist }).ExportAsync(fileFormat,
            Path.Combine(_folder, "Road Mix." + fileFormat.Extension)));
        var read = Assert.Single((await reader(path, Encoding.UTF8)).Playlists);

        Assert.Equal("Road Mix", read.Title);
        Assert.Equal(new[] { ("Alpha", "Ann"), ("Beta", "Bob") }, read.AllTracks.Select(x => (x.Title, x.Artist)));
        // Album is compared only for CSV, TXT and JSON. For M3U and M3U8, only title and artist
        // are required to survive the round trip.
        if (format != "M3U" && format != "M3U8")
        {
            Assert.Equal(new[] { "First", "Second" }, read.AllTracks.Select(x => x.Album));
        }
    }

    /// <summary>
    /// Each command window shows its command's view model: the windows' bindings find what they name.
    /// </summary>
    [AvaloniaFact]
    public async Task Every_command_window_shows_its_view_model_without_binding_errors()
    {
        var section = await M3USectionAsync();
        var tab = (MediaItemsTabViewModel)section.Tabs[0];
        var playlist = (IxmeRenPlayList)tab.MediaItems[0];
        var track = playlist.AllTracks[0];
        var playlists = new MediaItemsSearcher(new[] { playlist });
        var receipt = new ReceiptCommand(null, tab) { TargetItem = playlist };
        var dialogs = new (Window Window, object ViewModel)[]
        {
            (new ConfirmWindow(), new ConfirmViewModel { Title = CommandsTexts.ConfirmDelete, ConfirmCommand = ReactiveCommand.Create(() => { }) }),
            (new CreatePlaylistWindow(), new CreatePlaylistViewModel(new IxmeRenPlayList())),
            (new CreateSmartPlaylistWindow(), new CreateSmartPlaylistCommand(section)),
            (new SplitWindow(), new SplitViewModel(4)),
            (new SortInPlaylistWindow(), new SortInPlaylistViewModel(tab, new SortModel(playlist))),
            (new EditPlaylistWindow(), new IxmeRen.ViewModels.EditPlaylistViewModel(playlist, new MusicServiceModel())),
            (new EditAlbumWindow(), new EditAlbumViewModel(new IxmeRenAlbum(), new MusicServiceModel())),
            (new EditTrackWindow(), new IxmeRen.Views.ViewModels.EditTrackViewModel(track)),
            (new AddTrackWindow(), new AddTrackViewModel((_, _) => Task.FromResult<IReadOnlyList<IxmeRenTrack>>(new[] { track }))),
            (new AddToPlaylistWindow(), new AddToPlaylistViewModel(playlists)),
            (new ReplaceInPlaylistWindow(), new ReplaceInPlaylistViewModel(playlists)),
            (new ExportFileTypeChooseWindow(), new ExportPlaylistCommand(new[] { playlist })),
            (new ExportTracksChooseWindow(), new ExportTracksViewModel(tab, tab)),
            (new ShareOnDialogWindow(), new ShareCommandViewModel(new IxmeRenPlayList { Title = "Mix", Url = "https://music.example/mix" })),
            (new TrackLyricsWindow(), new TrackLyricsViewModel("Ann - Alpha", "La la")),
            (new TrackDetailsWindow(), new TrackDetailsViewModel(track)),
            (new SelectTrackForRelatingWindow(), new SelectTrackForRelatingViewModel { Tracks = { track } }),
            (new ReceiptWindow(), receipt)
        };
        // The tab opens the playlist before any window is shown, so the view models built on the
        // tab are bound while it is open.
        await tab.OpenItemCommand.Execute(playlist);
        var sink = new IxmeRen.Tests.Views.ViewsTests.ErrorSink();
        // Saved here and restored in finally, so later tests log to the previous sink even if a
        // window throws.
        var previousSink = Logger.Sink;
        Logger.Sink = sink;
        try
        {
            foreach (var (window, viewModel) in dialogs)
            {
                // Tells the sink which window is on screen before that window is shown.
                sink.Current = window.GetType().Name;
                window.DataContext = viewModel;
                window.Show();
                // Rendering a frame makes the headless window lay out and bind before it closes,
                // so any binding errors are raised at this point.
                window.CaptureRenderedFrame();
                window.Close();
            }
        }
        finally
        {
            Logger.Sink = previousSink;
        }

        // The failure message lists all recorded errors, one per line.
        Assert.True(sink.Errors.Count == 0, string.Join("\n", sink.Errors));
    }

    /// <summary>
    /// ToList fixes the titles at call time, because the smart-playlist test changes the rules
    /// between calls.
    /// </summary>
    private static List<string> Titles(CreateSmartPlaylistCommand smart) => smart.MatchingTracks().Select(x => x.Title).ToList();

    /// <summary>
    /// Through the section's first tab as the program runs its commands: "Night" created from the tab's first
    /// playlist (its bar's command, confirmed in its window), read back, then deleted from its menu (confirmed); the
    /// tab's titles after a reload.
    /// </summary>
    private async Task<(IxmeRenPlayList Night, ConfirmViewModel Confirm, List<string> Left)> CreateAndDeleteNightAsync(
        SectionViewModelBase section)
    {
        var tab = (MediaItemsTabViewModel)section.Tabs[0];
        // Must run before the first command, so that its dialog is caught in _dialogs.
        OpenDialogsInWindows();
        // The create command works on the selected items, which is how Night ends up with the
        // first playlist's tracks.
        tab.MediaItems[0].IsSelected = true;

        // ReactiveCommand.Execute does nothing until it is subscribed to. The next line relies on
        // the dialog already being in _dialogs when Subscribe returns.
        tab.ExecuteCommand.Execute(tab.Commands.Single(x => x.Name == CommandNames.CreatePlaylist)).Subscribe();
        var create = Assert.IsType<CreatePlaylistViewModel>(_dialogs.Last().DataContext);
        create.Playlist.Title = "Night";
        // Awaiting confirm makes sure the playlist is created before the tabs reload.
        await ((ReactiveCommand<Unit, Unit>)create.ConfirmCommand).Execute();
        // The reload makes the tab's items include Night.
        await section.ReloadTabsAsync();
        var night = tab.MediaItems.OfType<IxmeRenPlayList>().Single(x => x.Title == "Night");

        // The drop-down command takes the item as its parameter instead of using the selection.
        tab.DropDownCommands.Single(x => x.Name == CommandNames.Delete).Command.Execute(night).Subscribe();
        var confirm = Assert.IsType<ConfirmViewModel>(_dialogs.Last().DataContext);
        await ((ReactiveCommand<Unit, Unit>)confirm.ConfirmCommand).Execute();
        await section.ReloadTabsAsync();
        // The titles after the second reload show what is left.
        return (night, confirm, tab.MediaItems.Select(x => x.Title).ToList());
    }

    /// <summary>
    /// The M3U section as SectionsBuilder makes it, with a playlist imported and its tab opened.
    /// </summary>
    private async Task<FileSectionViewModel> M3USectionAsync()
    {
        var path = Path.Combine(_folder, "mix.m3u");
        await File.WriteAllTextAsync(path, Mix);
        // The section's playlists are kept in M3UPlaylists.json inside the test folder, which
        // Dispose removes.
        var section = new FileSectionViewModel("M3U", new IxmeRenFileType("M3U", "m3u"), CommandNames.M3UImport, FileReaders.M3U,
            (MediaItemKind.Playlists, Path.Combine(_folder, "M3UPlaylists.json")));
        // The import must succeed before the tab is selected, so the tab has Road Mix to show.
        Assert.True(await section.ImportFileAsync(path));
        await section.SelectTabAsync(section.Tabs[0]);
        return section;
    }

    /// <summary>
    /// The main view's navigation with the command windows that the program registers; the windows opened are kept.
    /// </summary>
    private void OpenDialogsInWindows()
    {
        // Only CreatePlaylist and Confirm are registered, the two dialogs that the
        // create-and-delete path opens.
        var manager = new NavigationManager(new ContentControl(), null);
        manager.Register<CreatePlaylistWindow>("CreatePlaylist");
        manager.Register<ConfirmWindow>("Confirm");
        // Each view this manager navigates to is cast to Window and kept. The tests read its
        // DataContext, and Dispose closes it.
        manager.Navigated += (_, e) => _dialogs.Add((Window)e.View);
        // The container is built on a separate manager; InitializeMainPage then hands it the
        // manager holding the registrations and the handler.
        GlobalContainer.NavigationContainer = new NavigationContainer(new NavigationManager(new ContentControl(), null));
        GlobalContainer.NavigationContainer.InitializeMainPage(manager);
    }
}
