/*
 * Supplies the factory on/off value for the boolean settings, keyed by SettingsOptionType, as one
 * static dictionary built on first use of the class. Each key here also has a title in
 * UiSettingsOptionValues.SettingOptionTitles, so code that walks these defaults can fetch titles
 * by indexer without a miss. Not every enum member is covered: None, MachineTranslation,
 * NoRemixFindOriginal, NoRemasterFindOriginal, NoAcousticFindOriginal, NoLiveFindOriginal, SkipHQ,
 * ShowWelcomePagePics, DisplaySplashScreen, LogOutOnLogInError, AmazonAnonymousSearch and
 * SpotifyTransferAccuracy have no entry.
 */
using System.Collections.Generic;
using IxmeRen.Shared.Settings.Enums;

namespace IxmeRen.Shared.Settings
{
    /// <summary>
    /// Static holder with no instance state, so the one dictionary below is shared by the whole
    /// process and any write into it is seen by every later reader of the defaults.
    /// </summary>
    public static class DefaultSettings
    {
        /// <summary>
        /// Readonly fixes only the reference: the Dictionary behind it can still be added to,
        /// changed or cleared through the IDictionary interface. The indexer throws
        /// KeyNotFoundException for a type with no entry, so lookups for members such as SkipHQ or
        /// MachineTranslation need TryGetValue or ContainsKey. A new option needs its key and
        /// default added here and, to keep the pairing with titles, an entry in
        /// SettingOptionTitles. A repeated key in this indexer-style initializer does not throw;
        /// the later assignment wins, so a second AutoRetry line set to false would make its
        /// default false.
        /// </summary>
        public static readonly IDictionary<SettingsOptionType, bool> DefaultFlags = new Dictionary<SettingsOptionType, bool>
        {
            [SettingsOptionType.AutoRetry] = true,
            [SettingsOptionType.NoFeatFindOriginal] = true,
            [SettingsOptionType.NoOriginalFindRemix] = true,
            [SettingsOptionType.NoOriginalFindRemaster] = true,
            [SettingsOptionType.NoOriginalFindAcoustic] = true,
            [SettingsOptionType.NoOriginalFindLive] = true,
            [SettingsOptionType.NoOriginalFindRadio] = true,
            [SettingsOptionType.NoOriginalFindInstumental] = true,
            [SettingsOptionType.NoOriginalFindCover] = true,
            [SettingsOptionType.SkipKaraoke] = true,
            [SettingsOptionType.SkipTwelveInchVersions] = true,
            [SettingsOptionType.SkipEdit] = true,
            [SettingsOptionType.SkipEP] = true,
            [SettingsOptionType.SkipMixCut] = true,
            [SettingsOptionType.SkipNotMatchedTracks] = true,
            [SettingsOptionType.SkipNotMatchedArtists] = true,
            [SettingsOptionType.SkipNotMatchedIsrcTracks] = false,
            [SettingsOptionType.AdvancedSearchNonLatinSongs] = true,
            [SettingsOptionType.TransferIfArtistEmpty] = true,
            [SettingsOptionType.TransferWithAlbumCovers] = false,
            [SettingsOptionType.AdvancedSearch] = true,
            [SettingsOptionType.SkipNotMatchedAlbums] = false,
            [SettingsOptionType.ReviewFoundSongs] = true,
            [SettingsOptionType.TransferPlaylistCover] = true,
            [SettingsOptionType.TransferPlaylistDescription] = true,
            [SettingsOptionType.DoNotCreateDuplicates] = true,
            [SettingsOptionType.SearchAlbumWithoutArtist] = true,
            [SettingsOptionType.TransferPlaylistWithConfiguration] = true,
            [SettingsOptionType.AlwaysPreserveItemsOrder] = true,
            [SettingsOptionType.TransferOnlyExplicitVersions] = false,
            [SettingsOptionType.TransferOnlyCleanVersions] = false,
            [SettingsOptionType.CSVToSingleFile] = true,
            [SettingsOptionType.AddPlaylistTitleForCsvTrack] = true,
            [SettingsOptionType.GroupTracksIntoSeparatePlaylistsByPlaylistTitle] = false,
            [SettingsOptionType.AddSourceServiceTrackInfo] = true,
            [SettingsOptionType.MatchTrackMetadataWithPath] = false,
            [SettingsOptionType.AmazonFollowArtists] = false,
            [SettingsOptionType.AmazonAuthenticatedSearch] = false,
            [SettingsOptionType.AmazonAdditionalSearch] = false,
            [SettingsOptionType.UsePlexStrictPathMatchingMode] = false,
            [SettingsOptionType.DisplayPlaylistStatus] = true,
            [SettingsOptionType.SearchUploadsYoutubeMusic] = false,
            [SettingsOptionType.TransferOnlyVideos] = false,
            [SettingsOptionType.DisplayOnlyLikedTracksFromStationsPandora] = false,
            [SettingsOptionType.TransferToScrobbles] = false,
            [SettingsOptionType.ReadAbletonClipsWithWarpMarkers] = true,
            [SettingsOptionType.TransferMusicToExistingTraktorTrackCollection] = false,
            [SettingsOptionType.TransferPlaylistsToExistingRekordboxCollection] = false,
            [SettingsOptionType.SendAutoSyncResultToEndpoint] = false,
            [SettingsOptionType.ImportNotFoundItemsToMediaMonkeyDb] = true,
            [SettingsOptionType.LoadTidalDailyDiscoveryPlaylist] = false,
            [SettingsOptionType.LoadQobuzMyWeeklyPlaylist] = false,
            [SettingsOptionType.AllMediaToSingleDjFile] = true,
            [SettingsOptionType.ReplaceOldTracksOrTrackMarkers] = false,
            [SettingsOptionType.EnableCache] = true,
            [SettingsOptionType.SaveCreds] = true,
            [SettingsOptionType.DuplicateIfAlbumSame] = true,
            [SettingsOptionType.SaveRecentTransfersOnlyForLast24Hours] = true,
            [SettingsOptionType.DisplayContentAsItLoads] = true,
            [SettingsOptionType.SelectFolderInsteadOfMultipleFiles] = false,
            [SettingsOptionType.ScanLocalFolder] = false,
            [SettingsOptionType.SaveM3UWithRelativePath] = false,
            [SettingsOptionType.WeakHardwareOrLowInternet] = false,
            [SettingsOptionType.EmptyPlaylistsWithDescription] = false,
            [SettingsOptionType.EmptyPlaylistsWithCover] = false,
            [SettingsOptionType.GroupAlbumsByArtists] = false,
            [SettingsOptionType.StartupAutoSyncs] = false,
            [SettingsOptionType.LikePlaylistInsteadOfCloning] = false,
            [SettingsOptionType.DisplayPlaylistHeader] = true,
            [SettingsOptionType.DisplayPlaylistCovers] = true,
            [SettingsOptionType.DisplaySongsGenre] = false,
            [SettingsOptionType.DisplaySongsYear] = false,
            [SettingsOptionType.DisplaySongsComposer] = false,
            [SettingsOptionType.DisplayTrackImages] = true,
            [SettingsOptionType.DisplayArtistImages] = true,
            [SettingsOptionType.DisplayAlbumImages] = true,
            [SettingsOptionType.DoNotDisplayPlaylistDefaultDescription] = false,
            [SettingsOptionType.DisplaySongsPlays] = false,
            [SettingsOptionType.LoadAdditionalTracksInfo] = false,
            [SettingsOptionType.LoadAdditionalArtistsInfo] = false,
            [SettingsOptionType.ShowChangesListAfterUpdate] = true,
            [SettingsOptionType.TurnOnRecentTransfersLoading] = true,
            [SettingsOptionType.RunSyncsInParallel] = false
        };
    }
}
