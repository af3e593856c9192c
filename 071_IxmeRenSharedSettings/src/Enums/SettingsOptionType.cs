/*
 * Names every setting the settings layer can store, toggle or show, as one int-backed enum that
 * keys the default, title and tooltip tables and SettingsOption.Type. Members carry explicit
 * numbers grouped by region into rough hundreds or thousands blocks, so inserting a member never
 * renumbers the others. The blocks are not strict, and C# accepts two members with the same value
 * without complaint, so a new member's number must be checked against the whole list, not just its
 * own region.
 */
namespace IxmeRen.Shared.Settings.Enums
{
    public enum SettingsOptionType
    {
        /// <summary>
        /// None is 0, which is also what default(SettingsOptionType) and any unassigned field of
        /// this type hold; it has no default, title or tooltip entry.
        /// </summary>
        None = 0,

        AutoRetry = 1,
        AdvancedSearch = 2,
        SearchAlbumWithoutArtist = 3,
        AdvancedSearchNonLatinSongs = 4,
        /// <summary>
        /// Searches again with non-Latin titles, artists and albums translated into English.
        /// </summary>
        MachineTranslation = 5,

        #region Find

        NoOriginalFindRemaster = 101,
        NoOriginalFindRemix = 102,
        NoOriginalFindAcoustic = 103,
        NoOriginalFindLive = 104,
        NoOriginalFindRadio = 105,
        NoOriginalFindInstumental = 106,
        NoOriginalFindCover = 107,
        /// <summary>
        /// NoRemixFindOriginal, NoRemasterFindOriginal, NoAcousticFindOriginal and
        /// NoLiveFindOriginal have no entry in DefaultFlags or SettingOptionTitles; of this reverse
        /// group only NoFeatFindOriginal has both.
        /// </summary>
        NoRemixFindOriginal = 108,
        NoRemasterFindOriginal = 109,
        NoAcousticFindOriginal = 110,
        NoFeatFindOriginal = 111,
        NoLiveFindOriginal = 112,

        #endregion

        #region Transfer

        ReviewFoundSongs = 201,
        TransferIfArtistEmpty = 202,
        TransferOnlyExplicitVersions = 203,
        TransferOnlyCleanVersions = 204,

        TransferPlaylistDescription = 205,
        TransferPlaylistCover = 206,
        DoNotCreateDuplicates = 207,
        DuplicateIfAlbumSame = 208,
        TransferWithAlbumCovers = 209,
        TransferPlaylistWithConfiguration = 210,
        AlwaysPreserveItemsOrder = 211,

        #endregion

        #region Skip

        SkipNotMatchedTracks = 301,
        SkipNotMatchedArtists = 302,
        SkipNotMatchedAlbums = 303,
        SkipKaraoke = 304,
        SkipTwelveInchVersions = 305,
        SkipEP = 306,
        SkipEdit = 307,
        SkipMixCut = 308,
        SkipNotMatchedIsrcTracks = 309,
        /// <summary>
        /// SkipHQ has a title but no default flag, so indexing DefaultFlags with it throws.
        /// </summary>
        SkipHQ = 310,

        #endregion

        #region Other

        EmptyPlaylistsWithDescription = 501,
        EmptyPlaylistsWithCover = 502,

        #endregion

        #region Display

        ShowWelcomePagePics = 601,
        DisplayContentAsItLoads = 602,
        DisplayAlbumImages = 603,
        DisplayArtistImages = 604,
        DisplayTrackImages = 605,
        DoNotDisplayPlaylistDefaultDescription = 606,
        DisplayPlaylistStatus = 607,
        DisplayPlaylistCovers = 608,
        DisplayPlaylistHeader = 609,
        DisplaySongsGenre = 610,
        DisplaySongsYear = 611,
        DisplaySongsComposer = 612,
        ShowChangesListAfterUpdate = 613,
        DisplaySongsPlays = 614,
        LoadAdditionalTracksInfo = 615,
        LoadAdditionalArtistsInfo = 616,

        /// <summary>
        /// TurnOnRecentTransfersLoading is listed under Display but takes 701, outside the 600
        /// block.
        /// </summary>
        TurnOnRecentTransfersLoading = 701,

        #endregion

        #region Autosync

        RunSyncsInParallel = 801,
        /// <summary>
        /// StartupAutoSyncs is 1001, right below the General block that starts at 1002, while
        /// RunSyncsInParallel in the same region is 801.
        /// </summary>
        StartupAutoSyncs = 1001,

        #endregion

        #region General

        DisplaySplashScreen = 1002,
        SaveCreds = 1003,
        WeakHardwareOrLowInternet = 1004,
        LogOutOnLogInError = 1005,
        SaveRecentTransfersOnlyForLast24Hours = 1006,

        CSVToSingleFile = 1007,
        SaveM3UWithRelativePath = 1008,
        SelectFolderInsteadOfMultipleFiles = 1009,
        ScanLocalFolder = 1010,

        AddPlaylistTitleForCsvTrack = 1011,
        GroupTracksIntoSeparatePlaylistsByPlaylistTitle = 1012,
        AddSourceServiceTrackInfo = 1013,

        GroupAlbumsByArtists = 1014,

        #endregion

        #region Cache Settings

        /// <summary>
        /// EnableCache is 11001 although its region comes before the 10000s service blocks;
        /// LoadTidalDailyDiscoveryPlaylist further down takes 11000, so these two neighbouring
        /// numbers sit in different parts of the list.
        /// </summary>
        EnableCache = 11001,

        #endregion

        #region Amazon Settings

        AmazonFollowArtists = 10001,
        AmazonAuthenticatedSearch = 10002,
        /// <summary>
        /// AmazonAnonymousSearch, like SpotifyTransferAccuracy at 10101, has neither a default nor
        /// a title.
        /// </summary>
        AmazonAnonymousSearch = 10003,
        AmazonAdditionalSearch = 10004,

        #endregion

        #region Spotify Settings

        SpotifyTransferAccuracy = 10101,
        LikePlaylistInsteadOfCloning = 10102,

        #endregion

        #region Pandora Settings

        DisplayOnlyLikedTracksFromStationsPandora = 10201,

        #endregion

        #region Youtube Settings

        SearchUploadsYoutubeMusic = 10301,
        TransferOnlyVideos = 10302,

        #endregion

        TransferToScrobbles = 10601,

        ReadAbletonClipsWithWarpMarkers = 10701,

        AllMediaToSingleDjFile = 10801,

        ReplaceOldTracksOrTrackMarkers = 10802,

        TransferMusicToExistingTraktorTrackCollection = 10901,
        LoadTidalDailyDiscoveryPlaylist = 11000,
        LoadQobuzMyWeeklyPlaylist = 11101,

        MatchTrackMetadataWithPath = 11201,
        TransferPlaylistsToExistingRekordboxCollection = 11301,
        
        SendAutoSyncResultToEndpoint = 11401,
        
        ImportNotFoundItemsToMediaMonkeyDb = 11501,
        UsePlexStrictPathMatchingMode = 11601,
    }
}
