/*
 * Maps SettingsOptionType values to the text shown for them: a title for most options and a
 * tooltip for a few. Both tables are static dictionaries built on first use and read by key. The
 * titles cover every key of DefaultSettings.DefaultFlags plus SkipHQ, while tooltips exist for
 * only thirteen options, so a tooltip lookup must expect a miss. Some tooltips are string literals
 * and others are constants from UiSettingOptionConsts. Neither table feeds the other; a title and
 * a tooltip belong together only by sharing the same key, and each tooltip key also has a title.
 */
using System.Collections.Generic;
using IxmeRen.Shared.Consts;
using IxmeRen.Shared.Settings.Enums;

namespace IxmeRen.Shared.Settings
{
    /// <summary>
    /// Static holder with no instance state; both tables are shared across the process and, being
    /// Dictionary instances behind readonly fields, can still be changed by any caller, with every
    /// later reader seeing the change. Title and tooltip are picked per option by the same key:
    /// DisplayContentAsItLoads, for example, takes its title from the first table and its tooltip
    /// from UiSettingOptionConsts.DisplayContentAsItLoadsTooltip, while AutoRetry finds a title but
    /// no tooltip.
    /// </summary>
    public static class UiSettingsOptionValues
    {
        /// <summary>
        /// Titles keyed by option type; a key added to DefaultFlags needs a line here too. The
        /// entries follow neither the enum order nor the DefaultFlags order, and Dictionary does
        /// not promise to enumerate in insertion order, so a list of options shown to the user has
        /// to be ordered by its own code rather than by walking this table. Walking it and indexing
        /// DefaultFlags with each key throws at SkipHQ, which has a title but no default. A
        /// repeated key in this indexer-style initializer overwrites silently, so a second SkipHQ
        /// line would replace the first title without any error.
        /// </summary>
        public static readonly IDictionary<SettingsOptionType, string> SettingOptionTitles = new Dictionary<SettingsOptionType, string>
        {
            [SettingsOptionType.AutoRetry] = "Auto retry transfer for not found songs (Slows down transfer)",
            [SettingsOptionType.NoFeatFindOriginal] = "Find original version if featured version is not found",
            [SettingsOptionType.NoOriginalFindRemix] = "Find remix version if original is not found",
            [SettingsOptionType.NoOriginalFindRemaster] = "Find remaster version if original is not found",
            [SettingsOptionType.NoOriginalFindAcoustic] = "Find acoustic version if original is not found",
            [SettingsOptionType.NoOriginalFindLive] = "Find live version if original is not found",
            [SettingsOptionType.NoOriginalFindRadio] = "Find radio version if original is not found",
            [SettingsOptionType.NoOriginalFindInstumental] = "Find instrumental version if original is not found",
            [SettingsOptionType.NoOriginalFindCover] = "Find cover version if original is not found",
            [SettingsOptionType.SkipKaraoke] = "Skip \"Karaoke\" version if original is not found",
            [SettingsOptionType.SkipTwelveInchVersions] = "Skip \"12\" version if original is not found",
            [SettingsOptionType.SkipEdit] = "Skip \"Edit\" words",
            [SettingsOptionType.SkipEP] = "Skip \"EP\" words",
            [SettingsOptionType.SkipMixCut] = "Skip \"Mix Cut\" words",
            [SettingsOptionType.SkipHQ] = "Skip \"HQ\" words",
            [SettingsOptionType.SkipNotMatchedTracks] = "Skip songs without matched track titles",
            [SettingsOptionType.SkipNotMatchedArtists] = "Skip songs without matched artists",
            [SettingsOptionType.SkipNotMatchedIsrcTracks] = "Match only by same ISRC",
            [SettingsOptionType.AdvancedSearchNonLatinSongs] = "Advanced search for non-Latin songs",
            [SettingsOptionType.TransferIfArtistEmpty] = "Transfer even if 'Artist' column is empty",
            [SettingsOptionType.TransferWithAlbumCovers] = "Transfer tracks with album covers (only for local files)",
            [SettingsOptionType.TransferPlaylistWithConfiguration] = "Allow to change playlist name and description before transfer",
            [SettingsOptionType.AlwaysPreserveItemsOrder] = "Always preserve items order (may slow down transfer)",
            [SettingsOptionType.AdvancedSearch] = "Advanced songs matching algorithms",
            [SettingsOptionType.SkipNotMatchedAlbums] = "Skip songs without matched albums",
            [SettingsOptionType.ReviewFoundSongs] = "Review Found Songs",
            [SettingsOptionType.TransferPlaylistCover] = "Transfer Playlist cover",
            [SettingsOptionType.TransferPlaylistDescription] = "Transfer Playlist description",
            [SettingsOptionType.DoNotCreateDuplicates] = "Don't create duplicates on destination service",
            [SettingsOptionType.SearchAlbumWithoutArtist] = "Search album without an artist",
            [SettingsOptionType.TransferOnlyExplicitVersions] = "Transfer only Explicit versions",
            [SettingsOptionType.TransferOnlyCleanVersions] = "Transfer only Clean versions",
            [SettingsOptionType.CSVToSingleFile] = "Transfer data into 1 CSV file",
            [SettingsOptionType.AddPlaylistTitleForCsvTrack] = "Add playlist title field for CSV track",
            [SettingsOptionType.GroupTracksIntoSeparatePlaylistsByPlaylistTitle] = "Group tracks into separate playlists by plalyist title field (if possible)",
            [SettingsOptionType.AddSourceServiceTrackInfo] = "Add information about a source track and source service to a CSV file",
            [SettingsOptionType.MatchTrackMetadataWithPath] = "Match track metadata with it's file path",
            [SettingsOptionType.AmazonFollowArtists] = "Follow artists after transfer",
            [SettingsOptionType.AmazonAuthenticatedSearch] = "Authenticated search",
            [SettingsOptionType.AmazonAdditionalSearch] = "Additional search",
            [SettingsOptionType.UsePlexStrictPathMatchingMode] = "Strict file path matching",
            [SettingsOptionType.EnableCache] = "Enable cache",
            [SettingsOptionType.DisplayPlaylistStatus] = "Display status of playlist (created or followed)",
            [SettingsOptionType.LikePlaylistInsteadOfCloning] = "Like playlists instead of cloning them when transfering from one spotify account to another",
            [SettingsOptionType.SearchUploadsYoutubeMusic] = "Search for songs in my uploads first",
            [SettingsOptionType.TransferOnlyVideos] = "Transfer only videos",
            [SettingsOptionType.DisplayOnlyLikedTracksFromStationsPandora] = "Display only liked tracks from stations",
            [SettingsOptionType.TransferToScrobbles] = "Transfer to Scrobbles",
            [SettingsOptionType.ReadAbletonClipsWithWarpMarkers] = "Read Ableton clips with warp markers (if possible)",
            [SettingsOptionType.TransferMusicToExistingTraktorTrackCollection] = "Transfer music to existing track collection",
            [SettingsOptionType.TransferPlaylistsToExistingRekordboxCollection] = "Transfer playlists to existing collection",
            [SettingsOptionType.SendAutoSyncResultToEndpoint] = "Send AutoSync result to API endpoints",
            [SettingsOptionType.ImportNotFoundItemsToMediaMonkeyDb] = "Import not found items to Media Monkey DB if they have a file path",
            [SettingsOptionType.LoadTidalDailyDiscoveryPlaylist] = "Load Daily Discovery playlist",
            [SettingsOptionType.LoadQobuzMyWeeklyPlaylist] = "Load My Weekly Q Playlist",
            [SettingsOptionType.AllMediaToSingleDjFile] = "Transfer selected items to single DJ / Library file",
            [SettingsOptionType.ReplaceOldTracksOrTrackMarkers] = "Replace old tracks or / and track markers in file",
            [SettingsOptionType.SaveCreds] = "Save music service credentials",
            [SettingsOptionType.DuplicateIfAlbumSame] = "Song is duplicated only if the album is also the same",
            [SettingsOptionType.SaveRecentTransfersOnlyForLast24Hours] = "Save recent transfers only for last 24 hours",
            [SettingsOptionType.DisplayContentAsItLoads] = "Preview playlists during loading (see details)",
            [SettingsOptionType.SelectFolderInsteadOfMultipleFiles] = "Select folder instead of mutiple files",
            [SettingsOptionType.ScanLocalFolder] = "Scan the music folder, even if the source playlist includes file paths",
            [SettingsOptionType.SaveM3UWithRelativePath] = "Create an M3U file with a relative path",
            [SettingsOptionType.WeakHardwareOrLowInternet] = "Optimization for weak hardware or low Internet",
            [SettingsOptionType.EmptyPlaylistsWithDescription] = "'Empty' command will delete also Playlist's description",
            [SettingsOptionType.EmptyPlaylistsWithCover] = "'Empty' command will delete also Playlist's cover",
            [SettingsOptionType.GroupAlbumsByArtists] = "Group albums by artists",
            [SettingsOptionType.StartupAutoSyncs] = "Run auto syncs on Windows startup",
            [SettingsOptionType.DisplayPlaylistHeader] = "Display Header",
            [SettingsOptionType.DisplayPlaylistCovers] = "Display Playlist Covers",
            [SettingsOptionType.DisplaySongsGenre] = "Display Song Genre (will slow down loading)",
            [SettingsOptionType.DisplaySongsYear] = "Display Song Release Year (will slow down loading)",
            [SettingsOptionType.DisplaySongsPlays] = "Display Song Plays",
            [SettingsOptionType.LoadAdditionalTracksInfo] = "Load additional tracks information (may slow down loading)",
            [SettingsOptionType.LoadAdditionalArtistsInfo] = "Load additional artists information (may slow down loading)",
            [SettingsOptionType.DisplaySongsComposer] = "Display Song Composer (will slow down loading)",
            [SettingsOptionType.DisplayTrackImages] = "Display Track Images (may slow down loading)",
            [SettingsOptionType.DisplayArtistImages] = "Display Artist Images (may slow down loading)",
            [SettingsOptionType.DisplayAlbumImages] = "Display Album Images",
            [SettingsOptionType.DoNotDisplayPlaylistDefaultDescription] = "Don't create IxmeRen playlist description",
            [SettingsOptionType.ShowChangesListAfterUpdate] = "Show Changes List After Update",
            [SettingsOptionType.TurnOnRecentTransfersLoading] = "Turn On Recent Transfers Loading( May consume load of RAM )",
            [SettingsOptionType.RunSyncsInParallel] = "Run autosync in parallel (may disrupt autosyncs order)"
        };
        
        
        /// <summary>
        /// Sparse by design of its contents: only thirteen options have a tooltip, so lookups
        /// should use TryGetValue, since indexing with a key such as AutoRetry throws
        /// KeyNotFoundException. Every key here also appears in SettingOptionTitles, so code that
        /// starts from a tooltip can always find the matching title. Entries mixing literals with
        /// UiSettingOptionConsts values are all plain strings once the static initializer has run,
        /// and like the titles this dictionary stays open to later writes.
        /// </summary>
        public static readonly IDictionary<SettingsOptionType, string> SettingOptionTooltips = new Dictionary<SettingsOptionType, string>
        {
            [SettingsOptionType.AdvancedSearchNonLatinSongs] = "Will search for a song in Latin if not found in non-Latin",
            [SettingsOptionType.AdvancedSearch] = "More songs will be copied but it may cause matching accuracy decrease",
            [SettingsOptionType.SearchAlbumWithoutArtist] = "If the album was not found, we try to find this album without the artist and match its content",
            [SettingsOptionType.AmazonAuthenticatedSearch] = "Authenticated search means more songs will be copied but your account can be blocked",
            [SettingsOptionType.AmazonAdditionalSearch] = "Additional search for not found tracks",
            [SettingsOptionType.UsePlexStrictPathMatchingMode] = "If enabled, full paths will be matched. Otherwise, only the last two segments will be matched, i.e. the file and folder name",
            [SettingsOptionType.DisplayContentAsItLoads] = UiSettingOptionConsts.DisplayContentAsItLoadsTooltip,
            [SettingsOptionType.SaveM3UWithRelativePath] = UiSettingOptionConsts.SaveM3UWithRelativePathTooltip,
            [SettingsOptionType.WeakHardwareOrLowInternet] = "Less load on the computer but will slow down loading.",
            [SettingsOptionType.ReadAbletonClipsWithWarpMarkers] = UiSettingOptionConsts.ReadAbletonClipsWithWarpMarkersToolTip,
            [SettingsOptionType.LoadTidalDailyDiscoveryPlaylist] = "Daily Discovery playlist is available only for paid Tidal accounts",
            [SettingsOptionType.MatchTrackMetadataWithPath] = "For example: Katy Perry/Teenage Dream/Firework.mp3",
            [SettingsOptionType.GroupAlbumsByArtists] = "In some services, if this option is enabled, IxmeRen will create separate albums for each artist in the collection"
        };
    }
}
