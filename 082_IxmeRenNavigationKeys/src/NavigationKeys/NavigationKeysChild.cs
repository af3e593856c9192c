/*
 * Holds the string keys for child pages, windows, dialogs and content areas as public constants.
 * Code compares their values, not the field names, so a key's identity is its string. Some
 * constants carry one or more of three marker attributes, and NavigationKeyHelper reflects over
 * this class to test whether a key string belongs to a constant with IntermediatePage,
 * ServiceContent or TracksDecoratedPage. Changing a value, or adding or removing an attribute,
 * therefore changes the helper's answers with no other edit.
 */
namespace IxmeRen.Navigation.Keys.NavigationKeys;

/// <summary>
/// NavigationKeyHelper scans only this class, so the attributes take effect only on constants
/// declared here. Because matching is by value, two constants sharing one value would also share
/// attribute results.
/// </summary>
public class NavigationKeysChild
{
    /// <summary>
    /// Same value as NavigationKeysParent.Main, so the string "Main" alone doesn't say which class
    /// it came from.
    /// </summary>
    public const string Main = "Main";

    public const string Settings = "Settings";

    public const string SendTwoFactorAuthCode = "SendTwoFactorAuthCode";
    public const string ResultHelpPage = "ResultHelpPage";
    /// <summary>
    /// The value differs from the field name and contains a space, so lookups must use "Support
    /// Help", not "SupportHelpPage"; helper matching is exact and case-sensitive.
    /// </summary>
    public const string SupportHelpPage = "Support Help";
    public const string SubmitHelpPage = "Submit Help Page";
    public const string GetCsvHelpPage = "GetCsv Help Page";
    public const string AutoSyncHelpPage = "AutoSyncHelpPage";
    public const string MatchHelpPage = "MatchHelpPage";

    /// <summary>
    /// In this block of per-service help keys, most values end in HelpPage even where the field
    /// name ends in Help, while this first key keeps its bare name.
    /// </summary>
    public const string ShazamHelp = "ShazamHelp";
    public const string DeezerHelp = "DeezerHelpPage";
    public const string SpotifyHelp = "SpotifyHelpPage";
    public const string AppleMusicHelp = "AppleMusicHelpPage";
    public const string AmazonHelp = "AmazonHelpPage";
    public const string YoutubeHelp = "YoutubeHelpPage";
    public const string YoutubeMusicHelp = "YoutubeMusicHelpPage";
    public const string PandoraHelp = "PandoraHelpPage";
    public const string PlexHelp = "PlexHelpPage";
    public const string GrooveHelpPage = "GrooveHelpPage";
    public const string TidalHelpPage = "TidalHelpPage";
    public const string MediaMonkeyHelpPage = "MediaMonkeyHelpPage";
    public const string AmazonPrimeHelpPage = "AmazonPrimeHelpPage";
    public const string EmbyHelpPage = "EmbyHelpPage";
    public const string JellyfinHelpPage = "JellyfinHelpPage";
    public const string DiscogsHelpPage = "DiscogsHelpPage";
    public const string MixxxHelpPage = "MixxxHelpPage";
    public const string SpotifyTroubleshootingHelpPage = "SpotifyTroubleshootingHelpPage";
    public const string ItunestoXMLHelpPage = "ItunestoXMLHelpPage";
    /// <summary>
    /// Like the support keys below, this value contains spaces, and callers must pass it exactly as
    /// written.
    /// </summary>
    public const string HowToLoginIntoShazamHelpPage = "How To Login Into Shazam Help Page";
    public const string AppleMusicFaqPage = "AppleMusicFaqPage";

    /// <summary>
    /// None of the transfer-to-DJ keys carries an attribute, so the helper returns false for each
    /// of them under every attribute.
    /// </summary>
    public const string TransferDjLibrary = "TransferDjLibrary";
    public const string TransferDjLibraryToRekordboxHelp = "TransferDjLibraryToRekordboxHelp";
    public const string TransferDjLibraryToTraktorHelp = "TransferDjLibraryToTraktorHelp";
    public const string TransferPlaylistsToRekordboxHelp = "TransferPlaylistsToRekordboxHelp";
    public const string TransferPlaylistsToDjayProHelp = "TransferPlaylistsToDjayProHelp";
    public const string TransferPlaylistsToTraktorHelp = "TransferPlaylistsToTraktorHelp";
    public const string ResultPage = "ResultPage";
    public const string EditPlaylist = "EditPlaylist";
    public const string EditAlbum = "EditAlbum";
    /// <summary>
    /// Split, CreateSmartPlaylist and AddTrack store values with a Page suffix, so a caller holding
    /// the value gets "SplitPage", not "Split".
    /// </summary>
    public const string Split = "SplitPage";
    public const string CreateSmartPlaylist = "CreateSmartPlaylistPage";
    public const string AddToPlaylist = "AddToPlaylist";
    public const string AddTrack = "AddTrackPage";
    public const string ReplaceInPlaylist = "ReplaceInPlaylist";

    public const string ExportAsPage = "ExportAsPage";
    /// <summary>
    /// Tagged only TracksDecoratedPage, so the helper reports "ExportTracksPage" as
    /// tracks-decorated but neither intermediate nor service content, unlike the Tracks keys
    /// further down.
    /// </summary>
    [Attributes.TracksDecoratedPage]
    public const string ExportTracksPage = "ExportTracksPage";
    public const string SortTracksPage = "SortTracksPage";

    public const string EditTrackWindow = "EditTrackWindow";
    public const string TrackLyricsWindow = "TrackLyricsWindow";

    /// <summary>
    /// IntermediatePage makes the intermediate check for "CreatePlaylist" match, while the untagged
    /// window keys just above return false.
    /// </summary>
    [Attributes.IntermediatePage]
    public const string CreatePlaylist = "CreatePlaylist";

    /// <summary>
    /// Only the creation page of the AutoSync group is intermediate; the MySyncs page, item
    /// selection and the windows after it are untagged.
    /// </summary>
    [Attributes.IntermediatePage]
    public const string AutoSyncCreationPage = "AutoSyncCreationPage";
    public const string AutoSyncMySyncsPage = "AutoSyncMySyncsPage";
    public const string AutoSyncSynchronizationItemsSelectionPage = "AutoSyncSynchronizationItemsSelectionPage";
    public const string PresetNotificationWindow = "PresetNotificationWindow";
    public const string AutoSyncDetailsWindow = "AutoSyncDetailsWindow";


    /// <summary>
    /// Of the transfer windows, only the configurator below carries IntermediatePage.
    /// </summary>
    public const string TransferSelectTargetPlaylistWindow = "TransferSelectTargetPlaylistWindow";
    public const string TransferTrialModeWindow = "TransferTrialModeWindow";

    [Attributes.IntermediatePage]
    public const string TransferPlaylistConfiguratorWindow = "TransferPlaylistConfiguratorWindow";
    public const string AmazonSearchNotificationWindow = "AmazonSearchNotificationWindow";

    public const string ResultHistory = "ResultHistory";
    public const string ResultSearch = "ResultSearch";

    /// <summary>
    /// Support keys store spaced values such as "Contact Support" and "Support FAQ", and
    /// FreeTextPage stores just "FreeText".
    /// </summary>
    public const string ContactSupport = "Contact Support";
    public const string SupportFAQPage = "Support FAQ";
    public const string ReportExamplesPage = "Report Examples Page";
    public const string SupportProblemPage = "Support Problem Page";
    public const string FreeTextPage = "FreeText";
    public const string MoviesInputPage = "MoviesInputPage";
    public const string FindLogFilePage = "FindLogFilePage";

    public const string FullVersionPage = "FullVersionPage";
    public const string VideoTutorialPage = "VideoTutorialPage";

    public const string SettingsTesterPage = "SettingsTesterPage";
    public const string SettingsTesterTrackPage = "SettingsTesterTrackPage";

    public const string ExplorePage = "ExplorePage";
    public const string BillBoardPage = "BillBoardPage";

    public const string SelectTrackForRelatingWindow = "SelectTrackForRelatingWindow";

    public const string StatsPage = "StatsPage";
    public const string QuizPage = "QuizPage";
    public const string QuizResultsPage = "QuizResultsPage";

    public const string SmartPlaylistServicesPage = "SmartPlaylistServicesPage";

    public const string TrackDetailsWindow = "TrackDetailsWindow";

    public const string Promotion = "Promotion";

    public const string ExportTransferResultConfiguratorWindow = "ExportTransferResultConfiguratorWindow";

    /// <summary>
    /// None of the match keys is tagged, and they are separate from MatchHelpPage, whose value is
    /// "MatchHelpPage".
    /// </summary>
    public const string MatchPlaylistPage = "MatchPlaylistPage";
    public const string MatchPage = "MatchPage";

    public const string MatchTrackPage = "MatchTrackPage";
    public const string MatchSearchTrackPage = "MatchSearchTrackPage";
    public const string MatchSearchTrackWindow = "MatchSearchTrackWindow";
    public const string ManageIgnoredWindow = "ManageIgnoredWindow";
    public const string GetFreeAccessWindow = "GetFreeAccessWindow";
    public const string AffiliateWindow = "AffiliateWindow";

    /// <summary>
    /// From here down to Confirm, each key carries IntermediatePage only, so the helper reports it
    /// as intermediate and as nothing else.
    /// </summary>
    [Attributes.IntermediatePage]
    public const string SelectCommandServer = "SelectCommandServer";

    [Attributes.IntermediatePage]
    public const string SelectTransferAccount = "SelectTransferAccount";

    [Attributes.IntermediatePage]
    public const string SelectTransferYouTubeChannel = "SelectTransferYouTubeChannel";

    [Attributes.IntermediatePage]
    public const string SelectTransferServer = "SelectTransferServer";

    [Attributes.IntermediatePage]
    public const string SelectTransferManagedAccount = "SelectTransferManagedAccount";

    [Attributes.IntermediatePage]
    public const string SelectTransferSpeaker = "SelectTransferSpeaker";

    [Attributes.IntermediatePage]
    public const string SelectTransferDjType = "SelectTransferDjType";

    [Attributes.IntermediatePage]
    public const string TransferToPage = "TransferToPage";

    [Attributes.IntermediatePage]
    public const string ExternalBrowserLoginPage = "ExternalBrowserLoginPage";

    [Attributes.IntermediatePage]
    public const string ShareOnDialog = "ShareOnDialog";

    [Attributes.IntermediatePage]
    public const string WebViewLoginPage = "WebViewLoginPage";

    [Attributes.IntermediatePage]
    public const string EmailPasswordLoginForm = "EmailPasswordLoginForm";

    [Attributes.IntermediatePage]
    public const string Confirm = "Confirm";

    /// <summary>
    /// Each of the four content-view keys carries only ServiceContent, unlike the matching Tracks
    /// keys, which carry all three attributes.
    /// </summary>
    [Attributes.ServiceContent]
    public const string Content = "Content";
    [Attributes.ServiceContent]
    public const string YouTubeContent = "YouTubeContent";
    [Attributes.ServiceContent]
    public const string PlexContent = "PlexContent";

    [Attributes.ServiceContent]
    public const string SonosContent = "SonosContent";

    /// <summary>
    /// Each of the four Tracks keys carries all three attributes, so "Tracks" matches the
    /// IntermediatePage, ServiceContent and TracksDecoratedPage checks alike; the order of the
    /// attributes makes no difference.
    /// </summary>
    [Attributes.ServiceContent]
    [Attributes.TracksDecoratedPage]
    [Attributes.IntermediatePage]
    public const string Tracks = "Tracks";

    [Attributes.ServiceContent]
    [Attributes.TracksDecoratedPage]
    [Attributes.IntermediatePage]
    public const string YouTubeTracks = "YouTubeTracks";

    [Attributes.ServiceContent]
    [Attributes.TracksDecoratedPage]
    [Attributes.IntermediatePage]
    public const string PlexTracks = "PlexTracks";

    [Attributes.ServiceContent]
    [Attributes.TracksDecoratedPage]
    [Attributes.IntermediatePage]
    public const string SonosTracks = "SonosTracks";

    /// <summary>
    /// ContentControl and TracksControl are service content, but TabControl between them is not, so
    /// "TabControl" fails the ServiceContent check.
    /// </summary>
    [Attributes.ServiceContent]
    public const string ContentControl = "ContentControl";

    public const string TabControl = "TabControl";

    [Attributes.ServiceContent]
    public const string TracksControl = "TracksControl";

    /// <summary>
    /// The stats tabs and the charts content page are service content, while ChartsPage and
    /// ChartsTabPage further down are untagged.
    /// </summary>
    [Attributes.ServiceContent]
    public const string TopStatsTab = "TopStatsTab";

    [Attributes.ServiceContent]
    public const string PlotTab = "PlotTab";

    [Attributes.ServiceContent]
    public const string ChartsContentPage = "ChartsContentPage";

    /// <summary>
    /// The value is "ReceiptPage", so the ServiceContent check matches that string and not
    /// "Receipt".
    /// </summary>
    [Attributes.ServiceContent]
    public const string Receipt = "ReceiptPage";

    /// <summary>
    /// GlobalSearchPage is the last ServiceContent key; each key after it carries no attribute.
    /// </summary>
    [Attributes.ServiceContent]
    public const string GlobalSearchPage = "GlobalSearchPage";
    public const string ChartsPage = "ChartsPage";
    public const string ChartsTabPage = "ChartsTabPage";

    /// <summary>
    /// Untagged, so the helper returns false for "AutoSyncResultPage" under every attribute.
    /// </summary>
    public const string AutoSyncResultPage = "AutoSyncResultPage";
}
