/*
 * Declares one sealed group class per key prefix, each built by passing its prefix string to
 * LocalizedGroup. Every string property is a bare Get() call, so the compiler supplies the
 * property's own name and the lookup key becomes prefix, dot, name: ChartsPageGroup.ChooseService
 * reads "ChartsPage.ChooseService". Each read asks LocalizationProvider anew, selected language
 * first and English second, so a language switch is picked up on the next read. A property whose
 * key neither dictionary holds gives null. Renaming a property changes its key, so the language
 * files must change with it.
 */
using System.Globalization;

namespace IxmeRen.Abstractions.Localization;

/// <summary>
/// The prefix "AutoSync" is also the key that ToString reads, so this group shown as text gives the
/// value stored under the bare key "AutoSync", with no dot.
/// </summary>
public sealed class AutoSyncGroup() : LocalizedGroup("AutoSync")
{
    /// <summary>
    /// Get() with no argument receives "DestinationPlaylists" from CallerMemberName and indexes the
    /// base, which asks LocalizationProvider for "AutoSync.DestinationPlaylists".
    /// </summary>
    public string DestinationPlaylists => Get();
    public string EmptyTabDescription => Get();
    public string NoPlaylists => Get();
    /// <summary>
    /// Reads "AutoSync.NoSyncsYet". OnLanguageChanged raises PropertyChanged with an empty name,
    /// which by the INotifyPropertyChanged convention marks every property as changed, so bindings
    /// re-read this getter and get the new language's text.
    /// </summary>
    public string NoSyncsYet => Get();
    public string SourcePlaylists => Get();
}

/// <summary>
/// The prefix must match the part before the dot in the JSON keys exactly: the dictionary that
/// System.Text.Json builds uses the default ordinal, case-sensitive comparer, so "buttons.Cancel"
/// would not be found.
/// </summary>
public sealed class ButtonsGroup() : LocalizedGroup("Buttons")
{
    /// <summary>
    /// Buttons.Cancel, Current.Cancel, Resources.Cancel, Strings.Cancel and Texts.Cancel are five
    /// separate keys, so each can carry its own translation and changing one leaves the others as
    /// they are.
    /// </summary>
    public string Cancel => Get();
}

/// <summary>
/// ChooseService reads "ChartsPage.ChooseService". If that key is in neither the selected language
/// nor English, GetValueOrDefault yields null and so does the property.
/// </summary>
public sealed class ChartsPageGroup() : LocalizedGroup("ChartsPage")
{
    public string ChooseService => Get();
}

public sealed class ColumnsGroup() : LocalizedGroup("Columns")
{
    /// <summary>
    /// Reads "Columns.Title". CurrentLocalization, MediaItems, Resources, Strings and WelcomePage
    /// each declare their own Title, looked up under their own prefix.
    /// </summary>
    public string Title => Get();
}

/// <summary>
/// Names ending in Title and WindowTitle are distinct keys, for example
/// "Commands.ReplaceInPlaylistTitle" and "Commands.ReplaceInPlaylistWindowTitle". The class keeps
/// no link between them; each is fetched on its own.
/// </summary>
public sealed class CommandsGroup() : LocalizedGroup("Commands")
{
    public string Replace => Get();
    public string ReplaceInPlaylistTitle => Get();
    public string ReplaceInPlaylistWindowTitle => Get();
    public string Select => Get();
    public string SelectTrackForRelatingTitle => Get();
    public string SelectTrackForRelatingWindowTitle => Get();
    public string TrackDetailsTitle => Get();
}

/// <summary>
/// Authentication reads "Commentaries.Authentication". It has no setter, so its text comes only
/// from the dictionaries that LocalizationProvider has loaded.
/// </summary>
public sealed class CommentariesGroup() : LocalizedGroup("Commentaries")
{
    public string Authentication => Get();
}

public sealed class CommonGroup() : LocalizedGroup("Common")
{
    /// <summary>
    /// Reads "Common.Add". LocalizationGroup and StringsGroup hold their own Add keys, so the three
    /// can differ.
    /// </summary>
    public string Add => Get();
    public string AddAccount => Get();
}

/// <summary>
/// Besides its properties, any key of the form "Current.X" can be read through the indexer with X
/// given as a string. The property list does not limit which keys a language file may hold.
/// </summary>
public sealed class CurrentGroup() : LocalizedGroup("Current")
{
    /// <summary>
    /// Forwards to the base unchanged. Its effect is that CurrentGroup itself declares the indexer,
    /// which the note on the base indexer gives as the condition for an "Item" change to refresh
    /// bindings that index this group.
    /// </summary>
    public override string this[string key] => base[key];

    /// <summary>
    /// AppleMusicOption and AppleMusicOptionTip read two independent keys; the Tip suffix is only
    /// part of the key name, not a lookup rule.
    /// </summary>
    public string AppleMusicOption => Get();
    public string AppleMusicOptionTip => Get();
    public string AppleMusicStorefront => Get();
    public string Cancel => Get();
    public string Export => Get();
    public string ExportConfiguratorTitle => Get();
    /// <summary>
    /// GetCsvHelpStep1 to GetCsvHelpStep3 are three separate keys. A fourth step would need a new
    /// property, or an indexer read, and a matching "Current.GetCsvHelpStep4" entry in the files.
    /// </summary>
    public string GetCsvHelpHeader => Get();
    public string GetCsvHelpStep1 => Get();
    public string GetCsvHelpStep2 => Get();
    public string GetCsvHelpStep3 => Get();
    /// <summary>
    /// The key is "Current.Noitems", with a lower-case i exactly as the property is spelled.
    /// Because the lookup is case-sensitive, a file entry "Current.NoItems" would not be found.
    /// </summary>
    public string Noitems => Get();
    public string ReceiptAmount => Get();
    public string ReceiptBarcodeCaption => Get();
    public string ReceiptCardHolder => Get();
    public string ReceiptItem => Get();
    public string ReceiptItemCount => Get();
    public string ReceiptQuantity => Get();
    public string ReceiptThankYou => Get();
    public string ReceiptTitle => Get();
    public string ReceiptTotal => Get();
    public string ReceiptVisitAgain => Get();
    /// <summary>
    /// Used as spelled: the keys are "Current.Sphmusicdestination" and, below,
    /// "Current.Sphmusicsource".
    /// </summary>
    public string Sphmusicdestination => Get();
    public string Sphmusicsource => Get();
    /// <summary>
    /// Underscores stay in the key. This reads
    /// "Current.TroubleshootingHelpPageLink_MicrosoftFirewall_Text", so the JSON entry must use the
    /// same underscores.
    /// </summary>
    public string TroubleshootingHelpPageLink_MicrosoftFirewall_Text => Get();
    public string TroubleshootingHelpPageLink_OtherFirewall_Text => Get();
    public string TroubleshootingHelpPagePart1Text => Get();
    public string TroubleshootingHelpPageTitle => Get();
}

/// <summary>
/// A separate prefix from Current: "CurrentInstance.HomeButtonTip" and keys under "Current." never
/// share an entry, because the dot follows the whole group name.
/// </summary>
public sealed class CurrentInstanceGroup() : LocalizedGroup("CurrentInstance")
{
    public string HomeButtonTip => Get();
}

/// <summary>
/// LocalizationProvider.CurrentLocalization is of this type, so code can read these texts as, for
/// example, LocalizationProvider.CurrentLocalization.Login. Like the other groups, it follows
/// SelectedLanguage on each read.
/// </summary>
public sealed class CurrentLocalizationGroup() : LocalizedGroup("CurrentLocalization")
{
    public string Album => Get();
    public string AllRules => Get();
    public string AlmostDoneMessage => Get();
    public string AnyRule => Get();
    public string Artist => Get();
    public string AutoSyncs => Get();
    public string Bad => Get();
    public string CodeEmpty => Get();
    public string ContainsRule => Get();
    /// <summary>
    /// The only member here that is not a string. The text under "CurrentLocalization.Culture" goes
    /// to CultureInfo.GetCultureInfo, which returns a cached read-only culture. A text naming no
    /// known culture can throw CultureNotFoundException, and a key absent from both languages
    /// passes null, which throws ArgumentNullException. Each read repeats the lookup, so after a
    /// language switch it gives that language's culture.
    /// </summary>
    public CultureInfo Culture => CultureInfo.GetCultureInfo(Get());
    public string DutchLanguage => Get();
    public string EmailEmpty => Get();
    public string EndsWithRule => Get();
    public string EnglishLanguage => Get();
    public string Excellent => Get();
    public string FailedResponseMessage => Get();
    public string FrenchLanguage => Get();
    public string Genre => Get();
    public string GermanLanguage => Get();
    public string GetHelp => Get();
    public string Good => Get();
    public string IncorrectCredentials => Get();
    public string IsNotRule => Get();
    public string IsRule => Get();
    public string ItalianLanguage => Get();
    public string Login => Get();
    public string LoginTroubleText => Get();
    public string Main => Get();
    /// <summary>
    /// Each of the nine language names here has a plain and a Native key, such as
    /// "CurrentLocalization.DutchLanguage" and "CurrentLocalization.NativeDutchLanguage". Both are
    /// looked up in the selected language like any other key.
    /// </summary>
    public string NativeDutchLanguage => Get();
    public string NativeEnglishLanguage => Get();
    public string NativeFrenchLanguage => Get();
    public string NativeGermanLanguage => Get();
    public string NativeItalianLanguage => Get();
    public string NativePortugueseLanguage => Get();
    public string NativeRussianLanguage => Get();
    public string NativeSpanishLanguage => Get();
    public string NativeUkrainianLanguage => Get();
    public string Normal => Get();
    public string NotContainsRule => Get();
    public string PasswordBlank => Get();
    public string Playlist => Get();
    public string PortugueseLanguage => Get();
    public string Position => Get();
    public string ReadOnlyFileSystemError => Get();
    public string ReceiptDateTimeFormat => Get();
    public string RussianLanguage => Get();
    public string SettingsNotLoaded => Get();
    public string SpanishLanguage => Get();
    public string StartsWithRule => Get();
    public string Title => Get();
    public string Track => Get();
    public string UkrainianLanguage => Get();
    public string WebHooksInfo => Get();
}

/// <summary>
/// Both keys fall back to the English file when the selected language lacks them, and to null when
/// English lacks them too.
/// </summary>
public sealed class ExportAsFileGroup() : LocalizedGroup("ExportAsFile")
{
    public string ChooseFileTypeTitle => Get();
    public string WindowTitle => Get();
}

/// <summary>
/// Help, HelpPages and HelpStrings are three prefixes. The dot in the key keeps them apart, so
/// "Help.DeezerHelpTitle" cannot clash with a "HelpPages." key.
/// </summary>
public sealed class HelpGroup() : LocalizedGroup("Help")
{
    public string DeezerHelpTitle => Get();
    public string YoutubeHelpTitle => Get();
}

/// <summary>
/// Pairs such as TransferToDjStep1Start and TransferToDjStep1End are separate keys, fetched and
/// translated one by one; nothing here joins them.
/// </summary>
public sealed class HelpPagesGroup() : LocalizedGroup("HelpPages")
{
    public string AppleMusicFaqHeader => Get();
    public string AppleMusicFaqIntro => Get();
    public string AppleMusicFaqLinkPreceding => Get();
    public string AppleMusicFaqStepText => Get();
    public string AppleMusicFaqStepTitle => Get();
    public string AppleMusicHelpDescription => Get();
    public string AppleMusicHelpFooter => Get();
    public string AppleMusicHelpLinkText => Get();
    public string AppleMusicHelpTitle => Get();
    public string MixxxHeader => Get();
    public string TransferToDjHeader => Get();
    public string TransferToDjStep1End => Get();
    public string TransferToDjStep1Start => Get();
    public string TransferToDjStep2 => Get();
    public string TransferToDjStep3End => Get();
    public string TransferToDjStep3Start => Get();
    public string TransferToDjStep4End => Get();
    public string TransferToDjStep4Start => Get();
    public string TransferToDjStep5 => Get();
    public string YoutubeMusicHelpConnectionIssues => Get();
    public string YoutubeMusicHelpDisableFirewall => Get();
    public string YoutubeMusicHelpDisableProxy => Get();
    public string YoutubeMusicHelpHeader => Get();
    public string YoutubeMusicHelpIntro => Get();
    public string YoutubeMusicHelpOpenSitePreceding => Get();
    public string YoutubeMusicHelpOpenSiteSucceeding => Get();
}

public sealed class HelpStringsGroup() : LocalizedGroup("HelpStrings")
{
    public string GuideRemoteAccess => Get();
    /// <summary>
    /// HelpStrings.Help is distinct from Localization.Help, Resources.Help and Texts.Help, each
    /// looked up under its own prefix.
    /// </summary>
    public string Help => Get();
    public string RemoteAccessDescription1 => Get();
    public string RemoteAccessDescription2 => Get();
    public string RemoteAccessDescription3 => Get();
    public string RemoteAccessDescription4 => Get();
    public string RemoteAccessPreceding1 => Get();
    public string RemoteAccessPreceding2 => Get();
    public string RemoteAccessSucceeding1 => Get();
    public string RemoteAccessSucceeding2 => Get();
    public string Server => Get();
    public string ServerDownload => Get();
    /// <summary>
    /// ServerDownload and ServerDownload1 are two keys. The digit is part of the name and follows
    /// no numbering rule.
    /// </summary>
    public string ServerDownload1 => Get();
}

/// <summary>
/// The second group that redeclares the indexer, so bindings that read this group by key get the
/// same "Item" refresh on a language change as CurrentGroup.
/// </summary>
public sealed class LocalizationGroup() : LocalizedGroup("Localization")
{
    /// <summary>
    /// Without this line, the type that declares the indexer would be LocalizedGroup and not
    /// LocalizationGroup.
    /// </summary>
    public override string this[string key] => base[key];

    public string AboutSupportTitle => Get();
    public string Add => Get();
    public string ConfigureLogLevelCommandTitle => Get();
    public string CreateSupportTicketCommandTitle => Get();
    public string EmailPlaceholder => Get();
    public string Help => Get();
    public string HelpDjucedTechnicalDetailsHeader => Get();
    public string HelpDjucedTidalConnectHeader => Get();
    public string HelpDjucedTidalConnectHeader1 => Get();
    public string HelpDjucedTidalConnectHeader2 => Get();
    public string HelpDjucedTidalConnectHeader3 => Get();
    public string HelpDjucedTidalConnectHeader4 => Get();
    public string HelpDjucedTidalConnectHeader5 => Get();
    public string HowTransferDjLibraryHelpHeader => Get();
    public string HowTransferDjLibraryHelpIntro1 => Get();
    public string HowTransferDjLibraryHelpIntro2 => Get();
    public string HowTransferDjLibraryHelpIntro3 => Get();
    public string HowTransferDjLibraryHelpIntro4 => Get();
    public string HowTransferDjLibraryHelpIntro5 => Get();
    public string HowTransferDjLibraryHelpIntro6 => Get();
    public string HowTransferDjLibraryHelpMergeMethod => Get();
    public string HowTransferDjLibraryHelpTransferMethod => Get();
    public string LicenseKeyPlaceholder => Get();
    public string Logout => Get();
    public string LyricsHeaderLabel => Get();
    public string OpenSupportCasesListCommandTitle => Get();
    public string ProblemPageHeader => Get();
    public string ProblemPageText => Get();
    public string SignIn => Get();
    public string SignInPageDescription => Get();
    public string StartupLocationCancel => Get();
    public string StartupLocationSelect => Get();
    public string StartupLocationTitle => Get();
    /// <summary>
    /// Long names map to long keys one to one. This reads
    /// "Localization.TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step1", with
    /// every underscore kept.
    /// </summary>
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step1 => Get();
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step2 => Get();
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step3 => Get();
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step4 => Get();
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step5 => Get();
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step6 => Get();
    public string TransferPlaylistsToDjay_Faq_DjayProLibrarySettings_Description_Step7 => Get();
    public string TransferPlaylistsToRekordbox_TransferPlaylistsToExistingCollection_SettingsHelp_Text_1 => Get();
    public string TransferPlaylistsToRekordbox_TransferPlaylistsToExistingCollection_SettingsHelp_Text_2 => Get();
    public string TransferPlaylistsToRekordbox_TransferPlaylistsToExistingCollection_SettingsHelp_Text_3 => Get();
    public string TransferPlaylistsToRekordbox_TransferPlaylistsToExistingCollection_SettingsHelp_Text_4 => Get();
    /// <summary>
    /// Translation_ is part of the property name, so the key is
    /// "Localization.Translation_DonateButton", not an entry of a group named Translation.
    /// </summary>
    public string Translation_DonateButton => Get();
    public string Translation_DonationTip => Get();
    public string Translation_PresetCongrats => Get();
    public string Translation_TrialVersionButton => Get();
    public string Translation_TrialVersionTip => Get();
    public string Translation_YouHaveActivated => Get();
}

/// <summary>
/// The prefix matches the LocalizationProvider class name, but the property reads the key
/// "LocalizationProvider.Localization" from the language files. It has no tie to
/// LocalizationProvider.Localization, the LocalizedStrings object.
/// </summary>
public sealed class LocalizationProviderGroup() : LocalizedGroup("LocalizationProvider")
{
    public string Localization => Get();
}

/// <summary>
/// A new header here needs a property and the key "Match.&lt;Name&gt;" in at least the English
/// file, since other languages fall back to English for it.
/// </summary>
public sealed class MatchGroup() : LocalizedGroup("Match")
{
    public string ActionHeader => Get();
    public string FoundTrackHeader => Get();
    public string SimilarityHeader => Get();
    public string SourceTrackHeader => Get();
}

/// <summary>
/// Album, Artist, Genre and Title also appear in CurrentLocalizationGroup. These read
/// "MediaItems.Album" and the like, so the two sets can be worded differently in a language.
/// </summary>
public sealed class MediaItemsGroup() : LocalizedGroup("MediaItems")
{
    public string Album => Get();
    public string Artist => Get();
    public string Explicit => Get();
    public string Genre => Get();
    public string Plays => Get();
    public string Title => Get();
    public string Year => Get();
}

/// <summary>
/// Only the string passed to the base counts for the lookup, not the class name. Here it is the
/// class name without Group, so FansCount reads "MusicGridControlsLocalization.FansCount".
/// </summary>
public sealed class MusicGridControlsLocalizationGroup() : LocalizedGroup("MusicGridControlsLocalization")
{
    public string FansCount => Get();
    public string TracksCount => Get();
}

/// <summary>
/// SelectManagedAccount reads "Plex.SelectManagedAccount", which is an entry apart from
/// ResourcesGroup.ManagedAccount under "Resources.".
/// </summary>
public sealed class PlexGroup() : LocalizedGroup("Plex")
{
    public string SelectManagedAccount => Get();
}

/// <summary>
/// Texts such as YourScore are returned as stored; this class inserts no score or count into them.
/// </summary>
public sealed class QuizGroup() : LocalizedGroup("Quiz")
{
    public string CorrectAnswers => Get();
    public string PlayAgain => Get();
    public string ResultsTitle => Get();
    public string YourScore => Get();
}

/// <summary>
/// Every property here reads a "Resources." key. Names that also exist in other groups, such as
/// Search, Export or Update, still read only this prefix.
/// </summary>
public sealed class ResourcesGroup() : LocalizedGroup("Resources")
{
    public string Album => Get();
    public string Artist => Get();
    public string AutoSyncBrowse => Get();
    public string AutoSyncChooseType => Get();
    public string AutoSyncCreate => Get();
    public string AutoSyncFolder => Get();
    public string AutoSyncName => Get();
    public string AutoSyncNameWatermark => Get();
    public string AutoSyncOptions => Get();
    public string AutoSyncPeriod => Get();
    public string AutoSyncStartDate => Get();
    public string Cancel => Get();
    public string DiscogsHelpPrecedingText => Get();
    public string DiscogsHelpStep1 => Get();
    public string DiscogsHelpStep2 => Get();
    public string DiscogsHelpStep3 => Get();
    public string DiscogsHelpStep4 => Get();
    public string Downloading => Get();
    public string Duration => Get();
    public string EmailPlaceholder => Get();
    public string Export => Get();
    public string ExportTip => Get();
    public string FreeVersion => Get();
    public string Help => Get();
    public string Home => Get();
    public string LinkPlaceholder => Get();
    public string LoadSettingsTip => Get();
    public string LogIn => Get();
    public string LogInWithLink => Get();
    public string ManagedAccount => Get();
    public string PlexHelpCreate => Get();
    public string PlexHelpCreateEnd => Get();
    public string PlexHelpDownload => Get();
    public string PlexHelpIntro => Get();
    public string PlexHelpStep3 => Get();
    public string PlexHelpStep4 => Get();
    public string PlexHelpStep5 => Get();
    public string PlexHelpStep6 => Get();
    public string PlexHelpTitle => Get();
    public string ResultHelpEmbyCheck => Get();
    public string ResultHelpExample => Get();
    public string ResultHelpFailingHeader => Get();
    public string ResultHelpPlatformFault => Get();
    public string ResultHelpProblemsHeader => Get();
    public string ResultHelpRenameAfterwards => Get();
    public string ResultHelpRenamePlaylist => Get();
    public string ResultHelpSummaryMessage => Get();
    public string ResultHelpTitle => Get();
    public string ResultHelpUnmatchedSongs => Get();
    public string SaveSettingsTip => Get();
    public string Search => Get();
    public string SelectedItems => Get();
    public string Server => Get();
    public string SetDefaultSettingsTip => Get();
    public string SettingsTester => Get();
    public string SettingsTitle => Get();
    public string Share => Get();
    public string ShareTip => Get();
    public string Status => Get();
    public string Title => Get();
    public string Track => Get();
    public string Tracks => Get();
    public string Transfer => Get();
    public string Unfortunately => Get();
    public string Update => Get();
    public string UpgradeToProTip => Get();
    public string UseLink => Get();
    public string VideoTutorialDescription => Get();
    public string VideoTutorialHeader => Get();
    public string VideoTutorialLink => Get();
}

/// <summary>
/// An instance holds only its group name and its PropertyChanged subscribers. Values are never
/// stored, so one instance can serve every binding and always reflects the current language.
/// </summary>
public sealed class ResultCommonGroup() : LocalizedGroup("ResultCommon")
{
    public string Change => Get();
    public string TemplateTip => Get();
    public string TemplateTitle => Get();
    public string TransferListHeader => Get();
    public string TransferListTo => Get();
}

/// <summary>
/// One key, "SelectPages.SelectDjTransferType", read through the same Get() path.
/// </summary>
public sealed class SelectPagesGroup() : LocalizedGroup("SelectPages")
{
    public string SelectDjTransferType => Get();
}

/// <summary>
/// Keys here are "Settings.ClearCache" and the like. They are distinct from StringsGroup.Settings,
/// whose key is "Strings.Settings".
/// </summary>
public sealed class SettingsGroup() : LocalizedGroup("Settings")
{
    public string ClearCache => Get();
    public string CsvTip => Get();
    public string Import => Get();
    public string PathFormat => Get();
    public string Theme => Get();
    public string TxtFormat => Get();
}

/// <summary>
/// By far the largest group. Each property reads "Strings.&lt;Name&gt;", for example
/// TrialModeDescription reads "Strings.TrialModeDescription", and ToString reads the bare key
/// "Strings".
/// </summary>
public sealed class StringsGroup() : LocalizedGroup("Strings")
{
    /// <summary>
    /// The capitals stay as written: the key is "Strings.AISongCoverMaker", and a file entry with
    /// other casing is not matched.
    /// </summary>
    public string AISongCoverMaker => Get();
    public string Add => Get();
    public string AddService => Get();
    public string AddTab => Get();
    public string AddToPlaylist => Get();
    public string AddedTracks => Get();
    public string Affiliate => Get();
    public string Album => Get();
    public string AlbumTitle => Get();
    public string AmazonPrimeHelpHeader => Get();
    public string AmazonPrimeHelpIntro => Get();
    public string AmazonPrimeHelpLinkText => Get();
    public string AmazonPrimeHelpOutro => Get();
    public string AmazonPrimeHelpPrecedingText => Get();
    public string Apply => Get();
    public string ApplyKeyButtonText => Get();
    public string Artist => Get();
    public string Authorizing => Get();
    public string AutoSyncDestinationService => Get();
    public string AutoSyncDetails => Get();
    public string AutoSyncHelpDestinationText => Get();
    public string AutoSyncHelpFrequencyText => Get();
    public string AutoSyncHelpHeader => Get();
    public string AutoSyncHelpSourceText => Get();
    public string AutoSyncHelpTutorialText => Get();
    public string AutoSyncSearchDestinationItems => Get();
    public string AutoSyncSearchDestinationService => Get();
    public string AutoSyncSearchSourceItems => Get();
    public string AutoSyncSearchSourceService => Get();
    public string AutoSyncSourceService => Get();
    public string AvailableTags => Get();
    public string Bad => Get();
    public string BuyPremium => Get();
    public string Cancel => Get();
    public string ChooseTracksToExport => Get();
    public string ClearFilters => Get();
    public string ConfigurePlaylist => Get();
    public string Confirm => Get();
    public string Continue => Get();
    public string Copied => Get();
    public string Create => Get();
    public string CreatePlaylistTitle => Get();
    public string CreatePlaylistWindowTitle => Get();
    public string DeleteSelectedSyncs => Get();
    public string Description => Get();
    public string Destination => Get();
    public string DestinationAlbums => Get();
    public string DestinationServiceAccount => Get();
    public string DestinationServiceTitle => Get();
    public string DiscountDescription => Get();
    public string DiscountTitle => Get();
    public string Donate => Get();
    public string DonateTip => Get();
    public string DownloadPoster => Get();
    public string EditAlbumTitle => Get();
    public string EditAlbumWindowTitle => Get();
    public string EditPlaylistTitle => Get();
    public string EditPlaylistWindowTitle => Get();
    public string EditSelectedSync => Get();
    public string EditTrack => Get();
    public string EditTrackTitle => Get();
    public string EnterCode => Get();
    public string EnterEmail => Get();
    public string EnterLicenseCode => Get();
    public string EnterLicenseKey => Get();
    public string EnterLicenseKeyLabel => Get();
    public string EnterPlaylistDescription => Get();
    public string EnterPlaylistTitle => Get();
    public string Excellent => Get();
    public string ExplorePremium => Get();
    public string Export => Get();
    public string ExportSyncs => Get();
    public string ExportTracks => Get();
    public string ExportTracksTitle => Get();
    public string FaqHeader => Get();
    public string FaqSearchWatermark => Get();
    public string FindLogFileHeader => Get();
    public string FindLogFileOnMac => Get();
    public string FindLogFileOnWindows => Get();
    public string FinishDjTransferHelpDescription => Get();
    public string FinishDjTransferHelpTitle => Get();
    public string FreeTextHeader => Get();
    public string FreeTextInput => Get();
    public string FreeTextWatermark => Get();
    public string FullVersionHeader => Get();
    public string FullVersionHyperlinkText => Get();
    public string FullVersionPrecedingText => Get();
    public string GetDiscount => Get();
    public string GetFreeAccess => Get();
    public string GetFreeAccessContactUs => Get();
    public string GetFreeAccessDescription => Get();
    public string GetFreeAccessPostInstructions => Get();
    public string GetFreeAccessSubtitle => Get();
    public string GetFreeAccessTitle => Get();
    public string GetFreeAccessVisitWebsite => Get();
    public string GetPremiumButtonText => Get();
    public string GlobalSearch => Get();
    public string GrooveHelpHeader => Get();
    public string GrooveHelpStep1 => Get();
    public string GrooveHelpStep2 => Get();
    public string ImportSyncs => Get();
    public string Info => Get();
    public string IpAddress => Get();
    public string IpAddressDescription => Get();
    public string IsFailed => Get();
    public string ItunesToXmlHelpHeader => Get();
    public string ItunesToXmlHelpStep1 => Get();
    public string ItunesToXmlHelpStep2 => Get();
    public string LastSynchronized => Get();
    public string LicenseKeyWatermark => Get();
    /// <summary>
    /// LogIn and Login, like LogOut and Logout, are separate keys differing only in case. The
    /// lookup tells "Strings.LogIn" from "Strings.Login", so each needs its own entry.
    /// </summary>
    public string LogIn => Get();
    public string LogOut => Get();
    public string Login => Get();
    public string LoginAndApprove => Get();
    public string LoginInBrowserEnd => Get();
    public string LoginInBrowserStart => Get();
    public string Logout => Get();
    public string MakePublic => Get();
    public string ManageIgnored => Get();
    public string ManageIgnoredHeader => Get();
    public string MatchHelpHeader => Get();
    public string MatchHelpText1 => Get();
    /// <summary>
    /// Declared between MatchHelpText1 and MatchHelpText2, but member order plays no part: each
    /// property reads only its own key, here "Strings.MatchHelpText10".
    /// </summary>
    public string MatchHelpText10 => Get();
    public string MatchHelpText2 => Get();
    public string MatchHelpText3 => Get();
    public string MatchHelpText4 => Get();
    public string MatchHelpText5 => Get();
    public string MatchHelpText6 => Get();
    public string MatchHelpText7 => Get();
    public string MatchHelpText8 => Get();
    public string MatchHelpText9 => Get();
    public string MatchTip => Get();
    public string MediaMonkeyHelpHeader => Get();
    public string MediaMonkeyHelpStep1 => Get();
    public string MediaMonkeyHelpStep2 => Get();
    public string MoviesInputBoxText => Get();
    public string MoviesInputHeaderText => Get();
    public string Name => Get();
    public string NextImageTip => Get();
    public string NextSynchronization => Get();
    public string NoAlbumsFound => Get();
    public string NoLicenseKeyFirstLine => Get();
    public string NoLicenseKeySecondLine => Get();
    public string NoThanks => Get();
    public string Normal => Get();
    public string OtherStatsServices => Get();
    public string OurProducts => Get();
    public string PandoraHelp_Description => Get();
    public string PandoraHelp_PremiumNote => Get();
    public string PandoraHelp_Steps => Get();
    public string PandoraHelp_Title => Get();
    public string PandoraHelp_Upgrade => Get();
    public string PlaylistDescription => Get();
    public string PlaylistName => Get();
    public string PlaylistTitle => Get();
    public string Playlists => Get();
    public string PlaylistsToCreate => Get();
    public string PreviousImageTip => Get();
    public string PromotionHeader => Get();
    public string PromotionPageHeader => Get();
    public string PromotionSubject => Get();
    public string RekordboxHelpAdditionalNote => Get();
    public string RekordboxHelpExportCollection => Get();
    public string RekordboxHelpLibraryFilePath => Get();
    public string RemoveTab => Get();
    public string RemovedTracks => Get();
    public string RunSelectedSyncs => Get();
    public string Save => Get();
    public string Search => Get();
    public string SearchPlaceholder => Get();
    public string SearchPlaylistsWatermark => Get();
    public string SearchServicesWatermark => Get();
    public string SearchSimilarTip => Get();
    public string SearchWatermark => Get();
    public string SelectServiceHeader => Get();
    public string SelectSpeaker => Get();
    public string SelectedTags => Get();
    public string SendCode => Get();
    public string Settings => Get();
    public string ShazamLoginHelpCopyLink => Get();
    public string ShazamLoginHelpEnterEmail => Get();
    public string ShazamLoginHelpHeader => Get();
    public string ShazamLoginHelpOpenEmail => Get();
    public string ShazamLoginHelpPasteLink => Get();
    public string ShowFilters => Get();
    public string SignInDescriptionFirstLine => Get();
    public string SignInDescriptionSecondLine => Get();
    public string SignInDescriptionThirdLine => Get();
    public string SignInHeader => Get();
    public string SignInWindowTitle => Get();
    public string SongsInPlaylist => Get();
    public string Sort => Get();
    public string SortBy => Get();
    public string SortDirection => Get();
    public string SortInPlaylist => Get();
    public string SortInPlaylistHeader => Get();
    public string SortInPlaylistInfo => Get();
    public string Source => Get();
    public string SourceAlbums => Get();
    public string SourceServiceAccount => Get();
    public string SourceServiceTitle => Get();
    public string SpecialOffer => Get();
    public string Split => Get();
    public string SplitPlaylistHeader => Get();
    public string SplitPlaylistTitle => Get();
    public string SpotifyHelpDescription => Get();
    public string SpotifyHelpDetails => Get();
    public string SpotifyHelpFirewall => Get();
    public string SpotifyHelpProxy => Get();
    public string SpotifyHelpTitle => Get();
    public string SpotifyStats => Get();
    public string StatsHeader => Get();
    public string Status => Get();
    public string SubmitHelpPageHeader => Get();
    public string SubmitHelpPageLink => Get();
    public string SubmitHelpPageText1 => Get();
    public string SubmitHelpPageText2 => Get();
    public string SubmitHelpPageText3 => Get();
    public string SubmitHelpPageText4 => Get();
    public string Support => Get();
    public string Title => Get();
    public string TrackTitle => Get();
    public string Tracks => Get();
    /// <summary>
    /// Strings.TracksSuffix and Texts.TracksSuffix are two keys, one for each group that declares
    /// the property.
    /// </summary>
    public string TracksSuffix => Get();
    public string TraktorHelpExistingCollectionTitle => Get();
    public string TraktorHelpExportCollection => Get();
    public string TraktorHelpExportCollectionText => Get();
    public string TraktorHelpFinalStepText => Get();
    public string TraktorHelpImportAnotherCollection => Get();
    public string TraktorHelpImportCollectionText => Get();
    public string TraktorHelpImportPlaylistText => Get();
    public string TraktorHelpSelectCollectionText => Get();
    public string TraktorHelpTransferToExistingCollectionText => Get();
    public string Transfer => Get();
    public string TransferToHeader => Get();
    public string TrialModeDescription => Get();
    public string TrialModeLimitDescription => Get();
    public string TrialModeUpgradeDescription => Get();
    public string TrialModeUpgradeTitle => Get();
    public string Update => Get();
    public string UseCouponCode => Get();
    public string WelcomeTitle => Get();
}

/// <summary>
/// The class is sealed and no property is virtual, so a new tester text goes in as one more Get()
/// property with its "Tester." key in the files.
/// </summary>
public sealed class TesterGroup() : LocalizedGroup("Tester")
{
    public string ByTitle => Get();
    public string ByTitleAndArtist => Get();
    public string Dropped => Get();
    public string Kept => Get();
    public string Run => Get();
}

/// <summary>
/// Several names repeat ones from StringsGroup (Search, SearchWatermark, Transfer, LogIn). Texts
/// reads its own "Texts." keys, so the same word can be translated differently here.
/// </summary>
public sealed class TextsGroup() : LocalizedGroup("Texts")
{
    public string AddToFavourites => Get();
    public string AffiliateDescription => Get();
    public string AffiliateHeaderTitle => Get();
    public string AffiliateJoinButton => Get();
    public string AffiliateJoinText => Get();
    public string AffiliateJoinTitle => Get();
    public string AffiliateLearnMoreButton => Get();
    public string AffiliateStepOne => Get();
    public string AffiliateStepThree => Get();
    public string AffiliateStepTwo => Get();
    public string AffiliateWindowTitle => Get();
    public string Cancel => Get();
    public string CreateNewPlaylist => Get();
    public string DestinationTracks => Get();
    public string FoundTrack => Get();
    public string Help => Get();
    public string HideHeaderTip => Get();
    public string LoadingPlaylists => Get();
    public string LogIn => Get();
    public string MatchSearchDescription => Get();
    public string MatchSearchHeader => Get();
    public string MatchSearchLoading => Get();
    public string MatchSearchNothingFound => Get();
    public string MatchSearchTitle => Get();
    public string MatchSearchWatermark => Get();
    public string NoPlaylistsFound => Get();
    public string NoTracks => Get();
    public string OriginalTrack => Get();
    public string ParseBillboardChart => Get();
    public string PlaylistsLoadFailed => Get();
    public string Quiz => Get();
    public string RemoveFromMatch => Get();
    public string RemoveFromMatchTip => Get();
    public string Score => Get();
    public string Search => Get();
    public string SearchManually => Get();
    public string SearchWatermark => Get();
    public string SelectExistingPlaylist => Get();
    public string SelectYouTubeChannel => Get();
    public string ShowHeaderTip => Get();
    public string SourceTracks => Get();
    public string SwitchChannel => Get();
    public string TracksSuffix => Get();
    public string Transfer => Get();
    public string TryAgain => Get();
}

/// <summary>
/// Two keys under "Transfer.". The Transfer properties of StringsGroup and ResourcesGroup read
/// other prefixes and never touch these entries.
/// </summary>
public sealed class TransferGroup() : LocalizedGroup("Transfer")
{
    public string SelectAccount => Get();
    public string SelectSonosSpeaker => Get();
}

/// <summary>
/// Title reads "WelcomePage.Title". ToString returns the text under the bare key "WelcomePage", a
/// different entry from this property's.
/// </summary>
public sealed class WelcomePageGroup() : LocalizedGroup("WelcomePage")
{
    public string Title => Get();
}
