/*
 * Sets up two levels of view navigation with Egor92.MvvmNavigation NavigationManager objects.
 * Startup is split into two calls. StartInitializeTopLevelNavigation builds the window-level
 * manager over MainWindow's "RootFrame" host, registers only "Welcome", and publishes the manager
 * through GlobalContainer.NavigationContainer. FinishInitializeTopLevelNavigation adds the main,
 * sign-in and discount views. It also hooks Navigated so that showing MainView builds a second
 * manager over that view's "FrameContent" host, with every in-app page and window keyed by string.
 * The calls must run in that order, because the handler relies on the container set by the first.
 */
using Avalonia.Controls;
using Egor92.MvvmNavigation;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Navigation.Containers;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Controls.ServiceControls;
using IxmeRen.Views.Views;
using IxmeRen.Views.Views.Commands;
using IxmeRen.Views.Views.Commands.ExportAsFile;
using IxmeRen.Views.Views.ContactSupport;
using IxmeRen.Views.Views.ContactSupport.HelpPages;
using IxmeRen.Views.Views.ContactSupport.Promotion;
using IxmeRen.Views.Views.CustomNotificationViews;
using IxmeRen.Views.Views.CustomNotificationViews.Affiliate;
using IxmeRen.Views.Views.DetailsWindows;
using IxmeRen.Views.Views.Help;
using IxmeRen.Views.Views.Match;
using IxmeRen.Views.Views.Match.ModalWindows;
using IxmeRen.Views.Views.SelectPages.Command;
using IxmeRen.Views.Views.SelectPages.Transfer;
using IxmeRen.Views.Views.Settings;
using IxmeRen.Views.Views.TracksDecoratedPages;
using IxmeRen.Views.Views.Transfers;
using IxmeRen.Views.Views.TransferResult;
using IxmeRen.Views.Views.TransferResult.ExportConfigurator;
using ContentControl = Avalonia.Controls.ContentControl;

namespace IxmeRen.Views.Helpers;

/// <summary>
/// Holds no state of its own. Everything shared between the two startup calls and the Navigated
/// handler passes through GlobalContainer or the manager that the caller hands back in.
/// </summary>
public static class NavigationBuilder
{
    /// <summary>
    /// First startup step. It returns the manager the caller must later pass to
    /// FinishInitializeTopLevelNavigation, so that both steps register into the same key table.
    /// </summary>
    public static NavigationManager StartInitializeTopLevelNavigation(MainWindow mainWindow)
    {
        // The name must match the control declared in MainWindow's markup. FindControl returns
        // null when no control of that name and type exists.
        var topNavigationManager = new NavigationManager(mainWindow.FindControl<ContentControl>("RootFrame"),
            mainWindow);
        // Until the second step runs, "Welcome" is the only key this manager knows.
        topNavigationManager.Register<WelcomeGifPage>("Welcome");
        // The Navigated handler added in FinishInitializeTopLevelNavigation calls
        // InitializeMainPage on this container, so this assignment has to happen first.
        GlobalContainer.NavigationContainer = new NavigationContainer(topNavigationManager);
        return topNavigationManager;
    }

    /// <summary>
    /// GlobalContainer.MainVm, AuthenticationVm and DiscountVm are read here, at registration time,
    /// so they must already be assigned. If MainVm is null, reading SignInWindowViewModel throws a
    /// NullReferenceException.
    /// </summary>
    public static NavigationManager FinishInitializeTopLevelNavigation(NavigationManager topNavigationManager, MainWindow mainWindow)
    {
        topNavigationManager.Register<MainView>("Main", GlobalContainer.MainVm);
        topNavigationManager.Register<SignInWindow>("SignInWindow", GlobalContainer.MainVm.SignInWindowViewModel);
        topNavigationManager.Register<SignInPage>("SignIn", GlobalContainer.AuthenticationVm);
        topNavigationManager.Register<DiscountWindow>("DiscountWindow", GlobalContainer.DiscountVm);
        // The handler runs after every top-level navigation but acts only when the shown view is a
        // MainView. Each such navigation builds a fresh nested manager. Calling this method twice
        // would attach two handlers, and both would run.
        topNavigationManager.Navigated += (s, e) =>
        {
            if (e.View is MainView mainView)
            {
                // MainVm is read when the event fires, not when the handler is attached. The
                // nested tree is therefore wired to whatever GlobalContainer.MainVm holds at that
                // moment.
                var mainNavigation = InitializeMainPageNavigation(mainWindow, mainView, GlobalContainer.MainVm);
                GlobalContainer.NavigationContainer.InitializeMainPage(mainNavigation);
            }
        };
        return topNavigationManager;
    }

    /// <summary>
    /// Builds the manager for pages shown inside MainView. Its keys are separate from the top-level
    /// ones: "Main" here maps to StartPage, while on the top-level manager it maps to MainView.
    /// </summary>
    static NavigationManager InitializeMainPageNavigation(MainWindow mainWindow, MainView mainView, 
        global::IxmeRen.ViewModels.ViewModels.PageViewModels.MainViewModel mainVm)
    {
        // "FrameContent" must exist in MainView's markup. Pages navigated here replace only that
        // inner host, so the top-level frame keeps showing MainView. The window is passed just as
        // in the top-level manager.
        var mainPageNavigation =
            new NavigationManager(mainView.FindControl<ContentControl>("FrameContent"),
                mainWindow);

        #region regular mainPage navigation tree

        // The second argument is the view model each registration supplies for that view. Nested
        // properties such as mainVm.AutoSyncVM.AutoSyncCreationViewModel are read right now, so
        // every object in such a chain must be non-null when this method runs.
        mainPageNavigation.Register<SettingsPage>("Settings", mainVm.SettingsVM);
        mainPageNavigation.Register<StartPage>("Main", mainVm.StartVM);
        mainPageNavigation.Register<ShazamHelpPage>("ShazamHelp", mainVm);
        mainPageNavigation.Register<ResultPage>("ResultPage", mainVm.ResultVM);
        mainPageNavigation.Register<AutoSyncResultPage>("AutoSyncResultPage", mainVm);
        mainPageNavigation.Register<ResultHistoryPage>("ResultHistory", mainVm);
        mainPageNavigation.Register<ResultSearchPage>("ResultSearch", mainVm);
        // Help pages are split between two kinds of view model. Some receive
        // mainVm.ContactSupportVM and others receive mainVm itself, so a new help page must be
        // given whichever view model its bindings expect.
        mainPageNavigation.Register<ResultHelpPage>("ResultHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<DeezerHelpPage>("DeezerHelpPage", mainVm);
        mainPageNavigation.Register<AutoSyncMySyncsPage>("AutoSyncMySyncsPage", mainVm);
        mainPageNavigation.Register<AutoSyncCreationPage>("AutoSyncCreationPage", mainVm.AutoSyncVM.AutoSyncCreationViewModel);
        mainPageNavigation.Register<AutoSyncSynchronizationItemsSelectionPage>("AutoSyncSynchronizationItemsSelectionPage", mainVm);
        mainPageNavigation.Register<SpotifyHelpPage>("SpotifyHelpPage", mainVm);
        mainPageNavigation.Register<AppleMusicHelpPage>("AppleMusicHelpPage", mainVm);
        mainPageNavigation.Register<AmazonHelpPage>("AmazonHelpPage", mainVm);
        mainPageNavigation.Register<YoutubeHelpPage>("YoutubeHelpPage", mainVm);
        mainPageNavigation.Register<YoutubeMusicHelpPage>("YoutubeMusicHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<PandoraHelpPage>("PandoraHelpPage", mainVm);
        mainPageNavigation.Register<PlexHelpPage>("PlexHelpPage", mainVm);
        // Keys are matched as plain strings, spaces included. A caller must navigate to "Contact
        // Support" or "Support FAQ" exactly as written here.
        mainPageNavigation.Register<ContactSupportPage>("Contact Support", mainVm.ContactSupportVM);
        // The FAQ page and "Support Problem Page" both get the same FaqViewModel instance, so any
        // state one of them sets is seen by the other.
        mainPageNavigation.Register<ContactSupportFAQPage>("Support FAQ", mainVm.ContactSupportVM.FaqViewModel);
        mainPageNavigation.Register<ContactSupportHelpPage>("Support Help", mainVm.ContactSupportVM);
        mainPageNavigation.Register<ContactSupportProblemPage>("Support Problem Page", mainVm.ContactSupportVM.FaqViewModel);
        mainPageNavigation.Register<SubmitHelpPage>("Submit Help Page", mainVm.ContactSupportVM);
        mainPageNavigation.Register<GetCsvHelpPage>("GetCsv Help Page", mainVm.ContactSupportVM);
        mainPageNavigation.Register<HowToLoginIntoShazamHelpPage>("How To Login Into Shazam Help Page", mainVm.ContactSupportVM);
        mainPageNavigation.Register<ContactSupportReportExamples>("Report Examples Page", mainVm.ContactSupportVM);
        mainPageNavigation.Register<ChartsChoosePage>("ChartsPage", mainVm);
        mainPageNavigation.Register<ChartsContentPage>("ChartsContentPage", mainVm);
        mainPageNavigation.Register<ChartsTabPage>("ChartsTabPage", mainVm);
        mainPageNavigation.Register<FindLogFilePage>("FindLogFilePage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<FullVersionPage>("FullVersionPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<AppleMusicFaqPage>("AppleMusicFaqPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<VideoTutorialPage>("VideoTutorialPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TidalHelpPage>("TidalHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferDjLibraryHelp>("TransferDjLibrary", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferDjLibraryToRekordboxHelp>("TransferDjLibraryToRekordboxHelp", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferDjLibraryToTraktorHelp>("TransferDjLibraryToTraktorHelp", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferPlaylistsToRekordboxHelp>("TransferPlaylistsToRekordboxHelp", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferPlaylistsToDjayProHelp>("TransferPlaylistsToDjayProHelp", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferPlaylistsToTraktorHelp>("TransferPlaylistsToTraktorHelp", mainVm.ContactSupportVM);
        mainPageNavigation.Register<SpotifyTroubleshootingHelpPage>("SpotifyTroubleshootingHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<ItunestoXMLHelpPage>("ItunestoXMLHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<GrooveHelpPage>("GrooveHelpPage", mainVm);

        // Registration order matters only for reading; each call adds one key, and lookups go by
        // key alone.
        mainPageNavigation.Register<AmazonPrimeHelpPage>("AmazonPrimeHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<MediaMonkeyHelpPage>("MediaMonkeyHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<AutoSyncHelpPage>("AutoSyncHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<TransferToPage>("TransferToPage", mainVm.TransferToVM);
        // Four match pages and two match windows all share mainVm.MatchVM. This lets a search or
        // ignore-list window act on the same match state as the page that opened it.
        mainPageNavigation.Register<MatchPlaylistPage>("MatchPlaylistPage", mainVm.MatchVM);
        mainPageNavigation.Register<MatchPage>("MatchPage", mainVm.MatchVM);
        mainPageNavigation.Register<MatchTrackPage>("MatchTrackPage", mainVm.MatchVM);
        mainPageNavigation.Register<MatchSearchTrackPage>("MatchSearchTrackPage", mainVm.MatchVM);
        mainPageNavigation.Register<MatchHelpPage>("MatchHelpPage", mainVm.ContactSupportVM);
        mainPageNavigation.Register<MatchSearchTrackWindow>("MatchSearchTrackWindow", mainVm.MatchVM);
        mainPageNavigation.Register<ManageIgnoredWindow>("ManageIgnoredWindow", mainVm.MatchVM);
        mainPageNavigation.Register<GetFreeAccessWindow>("GetFreeAccessWindow", mainVm);
        mainPageNavigation.Register<AffiliateWindow>("AffiliateWindow", mainVm);
        // Both tester pages share SettingsVM with the "Settings" page, so tester results live on
        // the same object as the settings themselves.
        mainPageNavigation.Register<SettingsTesterPage>("SettingsTesterPage", mainVm.SettingsVM);
        mainPageNavigation.Register<SettingsTesterTrackPage>("SettingsTesterTrackPage", mainVm.SettingsVM);
        mainPageNavigation.Register<ExplorePage>("ExplorePage", mainVm);
        mainPageNavigation.Register<BillBoardPage>("BillBoardPage", mainVm);
        mainPageNavigation.Register<EmbyHelpPage>("EmbyHelpPage", mainVm);
        mainPageNavigation.Register<JellyfinHelpPage>("JellyfinHelpPage", mainVm);
        mainPageNavigation.Register<MixxxHelpPage>("MixxxHelpPage", mainVm);
        mainPageNavigation.Register<DiscogsHelpPage>("DiscogsHelpPage", mainVm);
        // Controls from ServiceControls are registered like pages, so the FrameContent host can
        // also be filled with a bare tracks, content or tab control.
        mainPageNavigation.Register<ItemContentControl>("TracksControl", mainVm);
        mainPageNavigation.Register<Controls.ServiceControls.ContentControl>("ContentControl", mainVm);
        mainPageNavigation.Register<TabControl>("TabControl", mainVm);
        mainPageNavigation.Register<TracksDecoratedPage>("Tracks", mainVm);
        mainPageNavigation.Register<Views.ContentPages.ContentPage>("Content", mainVm);
        mainPageNavigation.Register<YouTubeContentPage>("YouTubeContent", mainVm);
        mainPageNavigation.Register<YouTubeTrackDecoratedPage>("YouTubeTracks", mainVm);
        mainPageNavigation.Register<Views.ContentPages.PlexContentPage>("PlexContent", mainVm);
        mainPageNavigation.Register<PlexTrackDecoratedPage>("PlexTracks", mainVm);
        mainPageNavigation.Register<Views.ContentPages.SonosContentPage>("SonosContent", mainVm);
        mainPageNavigation.Register<SonosTrackDecoratedPage>("SonosTracks", mainVm);
        mainPageNavigation.Register<StatsTabPage>("TopStatsTab", mainVm);
        mainPageNavigation.Register<StatsPage>("StatsPage", mainVm.StatsVM);
        mainPageNavigation.Register<PlotTabPage>("PlotTab", mainVm);
        mainPageNavigation.Register<GlobalSearchPage>("GlobalSearchPage", mainVm);
        mainPageNavigation.Register<SmartPlaylistServicesPage>("SmartPlaylistServicesPage", mainVm.SmartPlaylistServicesVM);
        mainPageNavigation.Register<AmazonSearchNotificationWindow>("AmazonSearchNotificationWindow", mainVm.AmazonSearchNotificationViewModel);
        mainPageNavigation.Register<PresetNotificationWindow>("PresetNotificationWindow", mainVm.PresetNotificationViewModel);
        // These three transfer windows reach their view models through mainVm.TransferVm, which
        // must therefore be non-null when this method runs.
        mainPageNavigation.Register<TransferSelectTargetPlaylistWindow>("TransferSelectTargetPlaylistWindow", mainVm.TransferVm.TransferSelectTargetPlaylistVm);
        mainPageNavigation.Register<TransferPlaylistConfiguratorWindow>("TransferPlaylistConfiguratorWindow", mainVm.TransferVm.PlaylistConfiguratorVm);
        mainPageNavigation.Register<TransferTrialModeWindow>("TransferTrialModeWindow", mainVm.TransferVm.TransferTrialModeVm);
        // The quiz page and its results page share QuizVM, so answers recorded on one are
        // available to the other.
        mainPageNavigation.Register<QuizPage>("QuizPage", mainVm.QuizVM);
        mainPageNavigation.Register<QuizResultsPage>("QuizResultsPage", mainVm.QuizVM);
        mainPageNavigation.Register<PromotionPage>("Promotion", mainVm.PromotionViewModel);
        // The export configurator window takes its view model from ResultVM, the same object that
        // backs "ResultPage".
        mainPageNavigation.Register<ExportTransferResultConfiguratorWindow>("ExportTransferResultConfiguratorWindow", mainVm.ResultVM.ExportTransferResultConfiguratorVm);
        
        // From here on, no view model is passed. Whatever data context these dialogs, login forms
        // and selection pages get does not come from this registration.
        mainPageNavigation.Register<LoginPassPage>("EmailPasswordLoginForm");
        mainPageNavigation.Register<LoginPageNative>("WebViewLoginPage");
        mainPageNavigation.Register<BrowserLoginPage>("ExternalBrowserLoginPage");
        mainPageNavigation.Register<SendTwoFactorAuthCodePage>("SendTwoFactorAuthCode");
        mainPageNavigation.Register<FreeTextControl>("FreeText");
        mainPageNavigation.Register<MoviesInputControl>("MoviesInputPage");
        mainPageNavigation.Register<WebUrlInputControl>("WebUrlInputPage");
        mainPageNavigation.Register<ConfirmWindow>("Confirm");
        mainPageNavigation.Register<CreatePlaylistWindow>("CreatePlaylist");
        mainPageNavigation.Register<CreateSmartPlaylistWindow>("CreateSmartPlaylistPage");
        mainPageNavigation.Register<SplitWindow>("SplitPage");
        mainPageNavigation.Register<TrackLyricsWindow>("TrackLyricsWindow");
        mainPageNavigation.Register<TrackDetailsWindow>("TrackDetailsWindow");
        mainPageNavigation.Register<ExportFileTypeChooseWindow>("ExportAsPage");
        mainPageNavigation.Register<ExportTracksChooseWindow>("ExportTracksPage");
        mainPageNavigation.Register<EditPlaylistWindow>("EditPlaylist");
        mainPageNavigation.Register<EditAlbumWindow>("EditAlbum");
        mainPageNavigation.Register<EditTrackWindow>("EditTrackWindow");
        mainPageNavigation.Register<AddTrackWindow>("AddTrackPage");
        mainPageNavigation.Register<AddToPlaylistWindow>("AddToPlaylist");
        mainPageNavigation.Register<ShareOnDialogWindow>("ShareOnDialog");
        mainPageNavigation.Register<SelectTrackForRelatingWindow>("SelectTrackForRelatingWindow");
        mainPageNavigation.Register<ReplaceInPlaylistWindow>("ReplaceInPlaylist");
        mainPageNavigation.Register<SortInPlaylistWindow>("SortTracksPage");
        mainPageNavigation.Register<ReceiptWindow>("ReceiptPage");
        mainPageNavigation.Register<AutoSyncDetailsWindow>("AutoSyncDetailsWindow");
        mainPageNavigation.Register<SelectPlexServerCommandPage>("SelectCommandServer");
        mainPageNavigation.Register<SelectPlexServerTransferPage>("SelectTransferServer");
        mainPageNavigation.Register<SelectPlexManagedAccountPage>("SelectTransferManagedAccount");
        mainPageNavigation.Register<SelectTransferAccountPage>("SelectTransferAccount");
        mainPageNavigation.Register<SelectSonosSpeakerPage>("SelectTransferSpeaker");
        mainPageNavigation.Register<SelectTransferYouTubeChannelPage>("SelectTransferYouTubeChannel");
        mainPageNavigation.Register<SelectTransferDjTypePage>("SelectTransferDjType");
        
        #endregion
        
        // The caller hands this manager to NavigationContainer.InitializeMainPage. Page navigation
        // inside MainView goes through it from then on.
        return mainPageNavigation;
    }
}
