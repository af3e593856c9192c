/*
 * Starts the desktop app in two phases. Initialize blocks until the app-local folder, the log
 * file, the license and e-mail files, the settings files and the imported-resource JSON files are
 * read or created, then loads the image cache and applies the saved theme before loading the XAML.
 * OnFrameworkInitializationCompleted does one of two things. When started with the background
 * switch, it runs one auto-sync pass and exits. Otherwise it shows the main window, builds the
 * main view model behind a welcome page that reports progress, publishes shared objects as
 * application resources and navigates by license state. GlobalContainer, IxmeRenLogin and Paths
 * hold static state that these steps read and write in turn, so the order of calls matters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Markup.Xaml;
using Avalonia.Markup.Xaml.Styling;
using Avalonia.Threading;
using ReactiveUI;
using Sentry;
using Serilog;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.FileUtils;
using IxmeRen.Abstractions.FileUtils.Enum;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.MessageBoxManager.Enums;
using IxmeRen.NativeWebView;
using IxmeRen.Shared.Licensing.Enum;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Api;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.AutoSyncModels.ReportModels;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.Progress;
using IxmeRen.ViewModels.Models.Settings;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Builders;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.ViewModels.Services.Settings;
using IxmeRen.ViewModels.Services.Settings.Models;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Containers;
using IxmeRen.ViewModels.Services.Settings.Models.ImportedResourcesSettings.Providers;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Helpers;
using IxmeRen.Views.Resources;
using IxmeRen.Views.Views;

namespace IxmeRen.Views;

public partial class App : Application
{
    /// <summary>
    /// Serilog output template: a local timestamp with milliseconds and offset, a three-letter
    /// upper-case level, the message with literal strings, then a newline and any exception.
    /// </summary>
    private const string LOG_TEMPLATE =
        "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}";

    /// <summary>
    /// Shared by the windowed start and the background auto-sync start; each path builds its own
    /// main view model with it.
    /// </summary>
    private readonly MainViewModelBuilder _mainViewModelBuilder = new();

    public override void Initialize()
    {
        // Initialize is synchronous, so the async setup runs on the thread pool and is waited on;
        // every file below is read or created before the theme is set or the XAML is loaded.
        Task.Run(async () => { await InitializeFoldersAndFilesAsync(); }).GetAwaiter().GetResult();
        InitializeImageCache();

        // Subscribing before SelectedTheme is assigned lets SwitchTheme handle that first
        // assignment too.
        SettingsViewModel.ThemeChanged += SwitchTheme;
        // The theme the user picked last is applied as a pick is.
        SettingsViewModel.SelectedTheme = SettingsViewModel.SavedTheme;

        AvaloniaXamlLoader.Load(this);

        return;

        async Task InitializeFoldersAndFilesAsync()
        {
            try
            {
                // SpecialFolderOption.Create asks the OS to create the folder if it is missing;
                // the Exists check covers a path that still does not exist, which is reported to
                // Sentry instead.
                var appLocalApplicationDataFolder =
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                        Environment.SpecialFolderOption.Create);

                if (Directory.Exists(appLocalApplicationDataFolder))
                {
                    // AppLocalFolder becomes the full path of an IxmeRen subfolder, created if
                    // absent; if this branch is skipped or throws, AppLocalFolder keeps its prior
                    // value, which the check below still reads.
                    IxmeRenLogin.AppLocalFolder = Directory
                        .CreateDirectory(Path.Combine(appLocalApplicationDataFolder, "IxmeRen")).FullName;
                }
                else
                {
                    SentrySdk.CaptureMessage("Local apps folder doesn't exist");
                }
            }
            catch (Exception exception)
            {
                IxmeRenLogger.Logger.LogException(exception, "");
            }

            // When the app folder lies inside the install directory and that directory is not
            // writable, the user is warned, no file logger is configured and no old files are
            // moved; the file setup after this still runs.
            if (IxmeRenLogin.AppLocalFolder.Contains(AppDomain.CurrentDomain.BaseDirectory) &&
                !AppDomain.CurrentDomain.BaseDirectory.IsDirectoryWritable())
            {
                MessageBox.ShowError(
                    LocalizationProvider.CurrentLocalization.ReadOnlyFileSystemError, ButtonEnum.RightOk);
                IxmeRenLogger.Logger.LogInfo("Warning message was displayed (Read-only file system)");
            }
            else
            {
                // Events at Information level and above are written to Paths.LogFile in
                // LOG_TEMPLATE form.
                IxmeRenLogger.SerilogLogger = new Serilog.LoggerConfiguration()
                    .WriteTo.File(Paths.LogFile, Serilog.Events.LogEventLevel.Information, LOG_TEMPLATE)
                    .CreateLogger();
                // Runs only on the writable path, since it moves files into AppLocalFolder.
                MoveOldFilesToNewFolder();
            }

            var fileCreator = new TxtFileCreator();

            // A missing license file is created empty; the key is loaded only when the
            // read-or-create reports Success, so a failing file leaves the key in IxmeRenLogin
            // unchanged.
            if (fileCreator.ReadOrCreateFileWithInitialValue(Paths.LicenseKey, string.Empty).Status ==
                FileStatus.Success)
            {
                IxmeRenLogin.LoadLicenseKeyFromFile();
            }

            // The e-mail file follows the same rule as the license file.
            if (fileCreator.ReadOrCreateFileWithInitialValue(Paths.UserEmail, string.Empty).Status ==
                FileStatus.Success)
            {
                IxmeRenLogin.LoadUserEmailFromFile();
            }

            // Each JSON store is given an empty value of its own type as the initial content, so
            // later readers find a file of the expected shape.
            Paths.FavMusicServices.CreateOrReadJson(new List<string>());
            Paths.TransferTracker.CreateOrReadJson(new Tracker());
            Paths.MusicServicesData.CreateOrReadJson(new Dictionary<string, List<string>>());
            Paths.AutoSyncModels.CreateOrReadJson(new List<AutoSyncModel>());
            Paths.AutoSyncCaches.CreateOrReadJson(new AutoSyncCaches
                { Caches = new List<AutoSyncCache>() });
            Paths.AutoSyncTracksReport.CreateOrReadJson(new List<AutoSyncItemsReport<IxmeRenTrack>>());
            Paths.AutoSyncAlbumsReport.CreateOrReadJson(new List<AutoSyncItemsReport<IxmeRenAlbum>>());

            // Imported file resources load before web-URL ones; both run after the JSON stores
            // above exist.
            await InitializeFileJsonsAsync();
            await InitializeWebUrlJsonsAsync();

            // The first supported theme is the initial value of the theme file.
            Paths.SelectedTheme.CreateOrReadJson(SettingsViewModel.SupportedThemes.First());
            Paths.RunAppSettings.CreateOrReadJson(new RunApp());

            // InitializeLanguage catches its own exceptions, so a bad language file does not stop
            // Initialize.
            InitializeLanguage();
        }

        void InitializeLanguage()
        {
            try
            {
                var result = Paths.LanguageSettings.CreateOrReadJson(new LanguageSettings());
                if (result.Status == FileStatus.Success)
                {
                    // A null file value or null SelectedLanguage falls back to the first listed
                    // language; on any other status SelectedLanguage is left as it was.
                    LocalizationProvider.SelectedLanguage =
                        result.Data?.SelectedLanguage ?? global::IxmeRen.ViewModels.Services.Settings.SettingsTabs.OtherSettingsTab.Languages.First();
                }
            }
            catch (Exception ex)
            {
                IxmeRenLogger.Logger.LogException(ex, "");
            }
        }

        static async Task InitializeFileJsonsAsync()
        {
            // One provider instance serves every container path, and each call is awaited before
            // the next, so the list order is the load order.
            var filesProvider = new ImportedFilesProvider();

            await filesProvider.GetResourcesAsync(Paths.SonosPlaylists);
            await filesProvider.GetResourcesAsync(Paths.AudirvanaPlaylists);
            await filesProvider.GetResourcesAsync(Paths.SamsungPlaylists);
            await filesProvider.GetResourcesAsync(Paths.M3UPlaylists);
            await filesProvider.GetResourcesAsync(Paths.M3U8Playlists);
            await filesProvider.GetResourcesAsync(Paths.MusicBeePlaylists);
            await filesProvider.GetResourcesAsync(Paths.Foobar2000Playlists);
            await filesProvider.GetResourcesAsync(Paths.VirtualDJPlaylists);
            await filesProvider.GetResourcesAsync(Paths.XspfPlaylists);
            await filesProvider.GetResourcesAsync(Paths.DJucedPlaylists);
            await filesProvider.GetResourcesAsync(Paths.JRiverMediaCenterPlaylists);
            await filesProvider.GetResourcesAsync(Paths.AbletonPlaylists);
            await filesProvider.GetResourcesAsync(Paths.RssPlaylists);
            await filesProvider.GetResourcesAsync(Paths.PlsPlaylists);
            await filesProvider.GetResourcesAsync(Paths.ZplPlaylists);
            await filesProvider.GetResourcesAsync(Paths.WplPlaylists);
            await filesProvider.GetResourcesAsync(Paths.JellyfinXmlPlaylists);
            await filesProvider.GetResourcesAsync(Paths.SeratoDjTracks);
            await filesProvider.GetResourcesAsync(Paths.MediaMonkeyDb);
            await filesProvider.GetResourcesAsync(Paths.IxmeRenServicePlaylists);
            await filesProvider.GetResourcesAsync(Paths.IxmeRenServiceAlbums);
            await filesProvider.GetResourcesAsync(Paths.IxmeRenServiceArtists);
            await filesProvider.GetResourcesAsync(Paths.IxmeRenServiceTracks);
            await filesProvider.GetResourcesAsync(Paths.ITunesPlaylists);
            await filesProvider.GetResourcesAsync(Paths.ITunesArtists);
            await filesProvider.GetResourcesAsync(Paths.ITunesAlbums);
            await filesProvider.GetResourcesAsync(Paths.XmlPlaylists);
            await filesProvider.GetResourcesAsync(Paths.XmlArtists);
            await filesProvider.GetResourcesAsync(Paths.XmlAlbums);
            await filesProvider.GetResourcesAsync(Paths.CsvPlaylists);
            await filesProvider.GetResourcesAsync(Paths.CsvAlbums);
            await filesProvider.GetResourcesAsync(Paths.CsvArtists);
            await filesProvider.GetResourcesAsync(Paths.CsvTracks);
            await filesProvider.GetResourcesAsync(Paths.TraktorPlaylists);
            await filesProvider.GetResourcesAsync(Paths.TraktorTracks);
            await filesProvider.GetResourcesAsync(Paths.TxtPlaylists);
            await filesProvider.GetResourcesAsync(Paths.TxtTracks);
            await filesProvider.GetResourcesAsync(Paths.TxtAlbums);
            await filesProvider.GetResourcesAsync(Paths.TxtArtists);
            await filesProvider.GetResourcesAsync(Paths.RekordboxPlaylists);
            await filesProvider.GetResourcesAsync(Paths.RekordboxAlbums);
            await filesProvider.GetResourcesAsync(Paths.RekordboxArtists);
            await filesProvider.GetResourcesAsync(Paths.RekordboxTracks);
            await filesProvider.GetResourcesAsync(Paths.RekordboxTxtPlaylists);
            await filesProvider.GetResourcesAsync(Paths.RekordboxTxtAlbums);
            await filesProvider.GetResourcesAsync(Paths.RekordboxTxtArtists);
            await filesProvider.GetResourcesAsync(Paths.RekordboxTxtTracks);
            await filesProvider.GetResourcesAsync(Paths.ShazamPlaylists);
            await filesProvider.GetResourcesAsync(Paths.ShazamAlbums);
            await filesProvider.GetResourcesAsync(Paths.ShazamArtists);
            await filesProvider.GetResourcesAsync(Paths.ShazamTracks);
            await filesProvider.GetResourcesAsync(Paths.JsonPlaylists);
            await filesProvider.GetResourcesAsync(Paths.JsonTracks);
            await filesProvider.GetResourcesAsync(Paths.RoonTracks);
            await filesProvider.GetResourcesAsync(Paths.RoonAlbums);
            await filesProvider.GetResourcesAsync(Paths.RoonArtists);
            await filesProvider.GetResourcesAsync(Paths.RoonPlaylists);
            await filesProvider.GetResourcesAsync(Paths.DjayProPlaylists);
            await filesProvider.GetResourcesAsync(Paths.DjayProAlbums);
            await filesProvider.GetResourcesAsync(Paths.DjayProArtists);
            await filesProvider.GetResourcesAsync(Paths.DjayProTracks);
        }

        static async Task InitializeWebUrlJsonsAsync()
        {
            // Same sequential pattern as the file list, for containers of imported web addresses.
            var webUrlsProvider = new ImportedWebUrlsProvider();

            await webUrlsProvider.GetResourcesAsync(Paths._1001TracklistsPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.AccuRadioPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.HeartPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.AddMyMusicAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.AmazonPrimeVideoPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.AppleTVPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.BBCPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.BillBoardPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.BugsPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.DefectedAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.DiscogsAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.DisneyPlusPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.FloMusicPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.GeniePlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.GlobalUndergroundPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.GroovesharkPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.HBOMaxPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.HmvStoreAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.HuluPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.IMDbPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.JpcPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.JunoPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.KcrwPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.KuGouPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.LangitmusikPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.LinkfirePlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MelonPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MerchbarAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.MixCloudPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MoovPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MTVPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MusicBrainzPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MusicFinlandPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.MusiPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.NaverVibePlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.NetflixPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.NTSRadioPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.OpenFmPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.PopMusicAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.RedditAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.RedditArtists);
            await webUrlsProvider.GetResourcesAsync(Paths.RedditPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.RessoPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.RockbotPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.RollingStonePlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.SetlistFmPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.SheetMusicPlusPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.SoribadaPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.SoundXyzPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.SpinitronPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.SubredditAlbums);
            await webUrlsProvider.GetResourcesAsync(Paths.SubredditArtists);
            await webUrlsProvider.GetResourcesAsync(Paths.SubredditPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.TargetPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.TikTokTracks);
            await webUrlsProvider.GetResourcesAsync(Paths.TimePlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.TraktPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.TopsifyPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.TraxsourcePlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.TuneFindPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.VikiPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.VirtualDJUrlPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.VkMusicUrlPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.WebUrlPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.WikipediaPlaylists);
            await webUrlsProvider.GetResourcesAsync(Paths.BlipFmPlaylists);
        }

        // Each old file keeps its name and moves into AppLocalFolder; for example, an old file
        // named a.json goes to AppLocalFolder/a.json. If the destination already exists, the old
        // file is left in place. Each file has its own try, so one failing move does not stop the
        // rest.
        static void MoveOldFilesToNewFolder()
        {
            foreach (var fileToMove in Paths.OldFiles)
            {
                try
                {
                    var conversionFile = new FileInfo(fileToMove);
                    var appLocalFile =
                        new FileInfo(Path.Combine(IxmeRenLogin.AppLocalFolder, conversionFile.Name));

                    if (conversionFile.Exists && !appLocalFile.Exists)
                    {
                        File.Move(conversionFile.FullName, appLocalFile.FullName);
                    }
                }
                catch (Exception exception)
                {
                    IxmeRenLogger.Logger.LogException(exception, "");
                }
            }
        }
    }

    /// <summary>
    /// The framework does not await this async void override, so everything after the first await
    /// runs as a continuation.
    /// </summary>
    public override async void OnFrameworkInitializationCompleted()
    {
        var commandLineArguments = new List<string>(Environment.GetCommandLineArgs());
        // In background mode one auto-sync pass runs and the process exits with code 0, so no
        // window, Rx exception handler or platform styles are set up.
        if (commandLineArguments.Contains("/startUpAutoSyncOnBackground"))
        {
            await StartAutoSyncBackgroundProcess();
            Environment.Exit(0);
        }

        // Exceptions that reach ReactiveUI's default handler are logged through IxmeRenLogger.
        RxApp.DefaultExceptionHandler =
            Observer.Create<Exception>(x => IxmeRenLogger.Logger.LogException(x, ""));

        ChangePlatformSpecificStyles();

        // The cast requires a classic desktop lifetime; any other lifetime makes it throw
        // InvalidCastException.
        var lifetime = (IClassicDesktopStyleApplicationLifetime)ApplicationLifetime!;

        var mainWindow = new MainWindow();
        lifetime.MainWindow = mainWindow;
        // ConfigureAwait(false) lets the following code resume off the UI thread, which is why the
        // UI work below is sent through Dispatcher.UIThread.
        await Dispatcher.UIThread.InvokeAsync(() => { mainWindow.Show(); })
            .GetTask()
            .ConfigureAwait(false);

        await InitializeGlobalEnvironment(mainWindow);
        // SetResources runs after InitializeGlobalEnvironment, so MainVm and the navigation
        // container are already assigned when it reads them.
        await Dispatcher.UIThread.InvokeAsync(SetResources).GetTask().ConfigureAwait(false);

        IxmeRenLogger.Logger.LogInfo("Main window shown");

        // Not awaited, so base.OnFrameworkInitializationCompleted can run before navigation
        // finishes.
        CheckLicenseKey();

        base.OnFrameworkInitializationCompleted();
    }

    private async Task InitializeGlobalEnvironment(MainWindow mainWindow)
    {
        // GlobalContainer is initialized before its NavigationContainer and other members are used
        // below.
        GlobalContainer.Initialize();

        // Navigation is started on the UI thread with the window, and finished below with the
        // returned manager once the main view model exists.
        var manager =
            await Dispatcher.UIThread.InvokeAsync(() =>
                NavigationBuilder.StartInitializeTopLevelNavigation(mainWindow));

        var welcomeGifViewModel = new WelcomeGifPageViewModel();
        GlobalContainer.NavigationContainer.NavigateToWelcomePage(welcomeGifViewModel);
        // Progress goes from 0 at the start, through values the builder reports through the
        // callback, to 84 after the build and 98 with the almost-done message.
        welcomeGifViewModel.ReportProgress(new ProgressInfo(0));
        var mainViewModel =
            await _mainViewModelBuilder.BuildMainViewModel(welcomeGifViewModel
                .ReportProgress);

        // The local functions declared below are handed to the view model, so it can restore or
        // minimize the window by setting WindowState.
        mainViewModel.SetWindowCallbacks(NormalizeWindow, MinimizeWindow);
        welcomeGifViewModel.ReportProgress(new ProgressInfo(84));
        void NormalizeWindow() => mainWindow.WindowState = WindowState.Normal;
        void MinimizeWindow() => mainWindow.WindowState = WindowState.Minimized;

        // The first auto-sync pass is awaited before the sign-in dialog is set up and MainVm is
        // assigned, so the welcome page stays up during it.
        await mainViewModel.AutoSyncVM.StartInitialAutoSync();
        mainViewModel.SignInWindowViewModel.InitializeSignInDialog();
        GlobalContainer.MainVm = mainViewModel;

        NavigationBuilder.FinishInitializeTopLevelNavigation(manager, mainWindow);
        welcomeGifViewModel.ReportProgress(new ProgressInfo(98,
            LocalizationProvider.CurrentLocalization.AlmostDoneMessage));
        // DataContext is set last, on the UI thread, after navigation has been finished.
        await Dispatcher.UIThread.InvokeAsync(() => mainWindow.DataContext = mainViewModel);
    }

    private void SetResources()
    {
        // Keys follow the property names through nameof, so XAML resource lookups must use those
        // same names; Navigation is the one literal key.
        Resources[nameof(GlobalContainer.AuthenticationVm)] = GlobalContainer.AuthenticationVm;
        Resources[nameof(LocalizationProvider.Localization)] = LocalizationProvider.Localization;
        Resources[nameof(GlobalContainer.MainVm)] = GlobalContainer.MainVm;
        Resources["Navigation"] = GlobalContainer.NavigationContainer;
    }

    private async Task StartAutoSyncBackgroundProcess()
    {
        // With no license, no view model is built and nothing syncs; the caller still exits
        // afterwards.
        if (IxmeRenLogin.CheckKey(IxmeRenLogin.Key) == IxmeRenLicense.NoLicense)
        {
            return;
        }

        // Built without a progress callback, since no welcome page exists in this mode.
        var mainViewModel =
            await _mainViewModelBuilder
                .BuildMainViewModel();
        await mainViewModel.AutoSyncVM.StartInitialAutoSync();
    }

    private static async void CheckLicenseKey()
    {
        // The current user is rebuilt from the key and e-mail loaded from files during Initialize,
        // then wrapped in a login handler.
        GlobalContainer.AuthenticationVm.CurrentUser = new User
        {
            Key = IxmeRenLogin.Key, Email = IxmeRenLogin.Email
        };
        GlobalContainer.AuthenticationVm.LoginInfoHandler =
            new IxmeRenLogin(GlobalContainer.AuthenticationVm.CurrentUser);

        // A full license goes straight to the main page; any other license state lands on the
        // sign-in page.
        if (IxmeRenLogin.LicenseInfo.IsFullLicense)
        {
            await GlobalContainer.NavigationContainer.NavigateToMainPage();
        }
        else
        {
            GlobalContainer.NavigationContainer.NavigateToSignInPage();
        }
    }

    private void SwitchTheme(Theme theme)
    {
        // RelativeOrAbsolute accepts theme.Path in either form.
        var source =
            new Uri(theme.Path, UriKind.RelativeOrAbsolute);

        // The include is tagged with the group Theme, the key ReplaceResourcesByGroup is given to
        // find what to replace among the merged dictionaries.
        var resource = new GroupedResourceInclude(source, "Theme");

        // Posted to the UI thread, so a theme change raised on another thread still edits the
        // resources there.
        Dispatcher.UIThread.Post(() =>
            GroupedResourcesHelper.ReplaceResourcesByGroup(resource, Current.Resources.MergedDictionaries));
    }

    private static void ChangePlatformSpecificStyles()
    {
        // macOS gets its own style dictionary; every other OS gets the general one. The dictionary
        // is added to the merged dictionaries rather than replacing an existing entry.
        var platformSpecificStylesUri = new Uri(OperatingSystem.IsMacOS()
            ? "avares://IxmeRen/Styles/PlatformSpecificStyles/OSX/OsxSpecificStyles.axaml"
            : "avares://IxmeRen/Styles/PlatformSpecificStyles/General/GeneralSpecificStyles.axaml",
            UriKind.RelativeOrAbsolute);
        var includesStyle = new ResourceInclude(platformSpecificStylesUri) { Source = platformSpecificStylesUri };
        Current.Resources.MergedDictionaries.Add(includesStyle);
    }

    private void InitializeImageCache()
    {
        // The image cache file maps a URL to a local file name; a missing file is created with an
        // empty map.
        var imageCache =
            new JsonFileCreator<ConcurrentDictionary<string, string>>().ReadOrCreateFileWithInitialValue(
                Paths.ImageCache, new ConcurrentDictionary<string, string>());
        if (imageCache.Status == FileStatus.Success)
        {
            // Cached values are held through weak references; CachedFileNames keeps the strings
            // alive, so they are not collected while their keys stay in the dictionary.
            foreach (var (url, fileName) in imageCache.Data)
                AsyncImage.CachedFileNames[url] = fileName;
            // ImageCache holds the same URL-to-file pairs as weak references; for example, an
            // entry u → f.png ends up as CachedFileNames[u] = f.png and as ImageCache[u] pointing
            // weakly at the same string.
            AsyncImage.ImageCache = new ConcurrentDictionary<string, WeakReference<string>>(imageCache.Data.Select(
                x =>
                    new KeyValuePair<string, WeakReference<string>>(x.Key, new WeakReference<string>(x.Value))));
        }
        else
        {
            // On a failed read, the image cache starts empty and CachedFileNames is not filled.
            AsyncImage.ImageCache = new ConcurrentDictionary<string, WeakReference<string>>();
        }
    }
}
