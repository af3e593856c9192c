/*
 * Holds the user-facing text for settings options as string fields. Short labels use names ending
 * in Title or no suffix, and longer explanations use names ending in Tooltip or ToolTip. A label
 * and its explanation are paired only by a shared name prefix. The class has no methods and no
 * mutable state, so nothing here depends on call order. Most values are compile-time constants.
 * The few multi-line texts are static readonly because they embed Environment.NewLine, which is
 * known only at run time, and they are built once when the class is first initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Shared.Consts
{
    /// <summary>
    /// Declared static so it cannot be instantiated; callers read every member directly through the
    /// class name.
    /// </summary>
    public static class UiSettingOptionConsts
    {
        /// <summary>
        /// Const strings are copied into each assembly that references them at compile time. A
        /// change to any const text here reaches those assemblies only after they are rebuilt. The
        /// static readonly fields further down are read at run time and are not affected this way.
        /// </summary>
        public const string AutoRetryTitle = "Auto retry transfer for not found songs (Slows down transfer)";

        public const string NoFeatFindOriginalTitle = "Find original version if featured version is not found";

        public const string NoOriginalFindRemixTitle = "Find remix version if original is not found";

        public const string NoOriginalFindRemasterTitle = "Find remaster version if original is not found";

        public const string NoOriginalFindAcousticTitle = "Find acoustic version if original is not found";

        public const string NoOriginalFindLiveTitle = "Find live version if original is not found";
        public const string NoOriginalFindRadioTitle = "Find radio version if original is not found";
        public const string NoOriginalFindInstumentalTitle = "Find instrumental version if original is not found";
        public const string NoOriginalFindCoverTitle = "Find cover version if original is not found";
        /// <summary>
        /// The escaped quotes put literal quote marks into the label, so the word Karaoke appears
        /// wrapped in quote marks when shown.
        /// </summary>
        public const string SkipKaraokeTitle = "Skip \"Karaoke\" version if original is not found";
        /// <summary>
        /// Same escaping as the line above: the label shows the number 12 wrapped in quote marks.
        /// </summary>
        public const string SkipTwelveInchVersionsTitle = "Skip \"12\" version if original is not found";

        /// <summary>
        /// Unlike the labels above, these three word-skipping labels carry no condition about the
        /// original version being absent.
        /// </summary>
        public const string SkipEditTitle = "Skip \"Edit\" words";
        public const string SkipEPTitle = "Skip \"EP\" words";
        public const string SkipMixCutTitle = "Skip \"Mix Cut\" words";

        /// <summary>
        /// These four labels cover skipping unmatched songs. The ISRC one keeps its name without
        /// the Title suffix, so a name search for that suffix will not find it.
        /// </summary>
        public const string SkipNotMatchedTracksTitle = "Skip songs without matched track titles";
        public const string SkipNotMatchedArtistsTitle = "Skip songs without matched artists";
        public const string SkipNotMatchedIsrcTracks = "Match only by same ISRC";
        public const string SkipNotMatchedAlbumsTitle = "Skip songs without matched albums";


        /// <summary>
        /// The Tooltip field below shares this field's prefix, and that naming is the only link
        /// between them. Nothing in code ties a label to its explanation, and the same holds for
        /// every other pair in this class.
        /// </summary>
        public const string AdvancedSearchNonLatinSongsTitle = "Advanced search for non-Latin songs";
        public const string AdvancedSearchNonLatinSongsTooltip = "Will search for a song in Latin if not found in non-Latin";

        public const string TransferIfArtistEmptyTitle = "Transfer even if 'Artist' column is empty";

        public const string TransferWithAlbumCovers = "Transfer tracks with album covers (only for local files)";

        public const string TransferOnlyExplicitVersionsTitle = "Transfer only Explicit versions";
        public const string TransferPlaylistCoverTitle = "Transfer Playlist cover";
        public const string TransferPlaylistDescriptionTitle = "Transfer Playlist description";
        public const string TransferOnlyCleanVersionsTitle = "Transfer only Clean versions";

        public const string TransferPlaylistWithConfiguration = "Allow to change playlist name and description before transfer";

        public const string AlwaysPreserveItemsOrder = "Always preserve items order (may slow down transfer)";

        public const string AdvancedSearchTitle = "Advanced songs matching algorithms";
        public const string AdvancedSearchTooltip = "More songs will be copied but it may cause matching accuracy decrease";
        public const string ReviewFoundSongsTitle = "Review Found Songs";
        public const string DoNotCreateDuplicatesTitle = "Don't create duplicates on destination service";
        public const string SearchAlbumWithoutArtistTitle = "Search album without an artist";
        public const string SearchAlbumWithoutArtistTooltip = "If the album was not found, we try to find this album without the artist and match its content";
        public const string CSVToSingleFileTitle = "Transfer data into 1 CSV file";
        public const string AddPlaylistTitleForCsvTrack = "Add playlist title field for CSV track";
        public const string GroupTracksIntoSeparatePlaylistsByPlaylistTitle = "Group tracks into separate playlists by plalyist title field (if possible)";
        public const string AddSourceServiceTrackInfo = "Add information about a source track and source service to a CSV file";

        public const string MatchTrackMetadataWithPath = "Match track metadata with it's file path";

        /// <summary>
        /// The example path in this text has three segments, artist, album and file name, separated
        /// by forward slashes.
        /// </summary>
        public const string MatchTrackMetadataWithPathToolTip ="For example: Katy Perry/Teenage Dream/Firework.mp3";


        /// <summary>
        /// This tooltip has no Title field with the same prefix. Its label is GroupAlbumsByArtists
        /// near the end of the class, so an edit to one should be checked against the other.
        /// </summary>
        public const string GroupAlbumsByArtistsToolTip = "In some services, if this option is enabled, IxmeRen will create separate albums for each artist in the collection";

        public const string AmazonFollowArtistsTitle = "Follow artists after transfer";

        public const string AmazonAuthenticatedSearchTitle = "Authenticated search";
        public const string AmazonAuthenticatedSearchTooltip = "Authenticated search means more songs will be copied but your account can be blocked";

        public const string AmazonAdditionalSearchTitle = "Additional search";
        public const string AmazonAdditionalSearchTooltip = "Additional search for not found tracks";

        public const string UsePlexStrictPathMatchingModeTitle = "Strict file path matching";
        /// <summary>
        /// Per this text, a path such as Music/Artist/Album/song.mp3 is compared only as
        /// Album/song.mp3 in the non-strict mode, while the strict mode compares the whole path.
        /// </summary>
        public const string UsePlexStrictPathMatchingModeTooltip = "If enabled, full paths will be matched. Otherwise, only the last two segments will be matched, i.e. the file and folder name";

        public const string EnableCacheTitle = "Enable cache";

        public const string DisplayPlaylistStatusTitle = "Display status of playlist (created or followed)";

        public const string LikePlaylistInsteadOfCloning = "Like playlists instead of cloning them when transfering from one spotify account to another";

        public const string SearchUploadsYoutubeMusicTitle = "Search for songs in my uploads first";
        public const string TransferOnlyVideos = "Transfer only videos";
        public const string DisplayOnlyLikedTracksFromStationsPandoraTitle = "Display only liked tracks from stations";
        public const string TransferToScrobblesTitle = "Transfer to Scrobbles";

        public const string LoadTidalDailyDiscoveryPlaylistTitle = "Load Daily Discovery playlist";
        public const string LoadTidalDailyDiscoveryPlaylistToolTip = "Daily Discovery playlist is available only for paid Tidal accounts";

        public const string LoadQobuzMyWeeklyPlaylistTitle = "Load My Weekly Q Playlist";

        public const string AllMediaToSingleDjFile = "Transfer selected items to single DJ / Library file";
        public const string ReplaceOldTracksOrTrackMarkers = "Replace old tracks or / and track markers in file";
        public const string ReadAbletonClipsWithWarpMarkers = "Read Ableton clips with warp markers (if possible)";
        /// <summary>
        /// This must be static readonly rather than const because Environment.NewLine is a run-time
        /// property (\r\n on Windows, \n on Unix-like systems). The interpolated pieces are joined
        /// once, at type initialization, into three lines, and the last line has no trailing break.
        /// </summary>
        public static readonly string ReadAbletonClipsWithWarpMarkersToolTip =
            $"Instead of reading unique tracks, IxmeRen will read all clips with warp markers.{Environment.NewLine}" +
            $"Turn it on if you want to read all clips from each track.{Environment.NewLine}" +
            $"Turn it off if you want to load only unique tracks (they will be loaded without warp markers).";

        public const string TransferMusicToExistingTraktorTrackCollection = "Transfer music to existing track collection";

        public const string TransferPlaylistsToExistingRekordboxCollection = "Transfer playlists to existing collection";

        public const string SendAutoSyncResultToEndpoint = "Send AutoSync result to API endpoints";

        public const string ImportNotFoundItemsToMediaMonkeyDb = "Import not found items to Media Monkey DB if they have a file path";

        public const string SaveCredsTitle = "Save music service credentials";
        public const string DuplicateIfAlbumSameTitle = "Song is duplicated only if the album is also the same";
        public const string SaveRecentTransfersOnlyForLast24HoursTitle = "Save recent transfers only for last 24 hours";
        /// <summary>
        /// The multi-line explanation with the matching prefix is DisplayContentAsItLoadsTooltip,
        /// declared further down as static readonly.
        /// </summary>
        public const string DisplayContentAsItLoadsTitle = "Preview playlists during loading (see details)";

        public const string SelectFolderInsteadOfMultipleFilesTitle = "Select folder instead of mutiple files";
        public const string ScanLocalFolderTitle = "Scan the music folder, even if the source playlist includes file paths";

        public const string SaveM3UWithRelativePathTitle = "Create an M3U file with a relative path";

        /// <summary>
        /// Built with plain concatenation instead of interpolation, with the same effect: four
        /// sentences, each on its own line, with no break after the last.
        /// </summary>
        public static readonly string SaveM3UWithRelativePathTooltip =
            "After downloading, create an M3U folder with M3U file in the playlist folder." + Environment.NewLine +
            "The relative path to the tracks is specified in the M3U file." + Environment.NewLine +
            "The M3U file cannot be moved from the tracks folder." + Environment.NewLine +
            "The entire folder with tracks and the M3U file can be moved anywhere.";


        /// <summary>
        /// Seven pieces produce seven lines, and the piece holding only Environment.NewLine yields
        /// an empty fifth line between the two paragraphs. The first and third pieces end in a
        /// space before their break, so those lines carry a trailing space.
        /// </summary>
        public static readonly string DisplayContentAsItLoadsTooltip =
            $"Instead of loading the whole page at once, playlist previews will be {Environment.NewLine}" +
            $"displayed immediately and tracks will gradually load in the background.{Environment.NewLine}" +
            $"Turn this on if you have a large music library or some big playlists - {Environment.NewLine}" +
            $"you will be able to view your playlists even before the loading finishes!{Environment.NewLine}" +
            $"{Environment.NewLine}" +
            $"Might not be applicable to some services.{Environment.NewLine}" +
            $"Install the latest app updates for the best feature support!";

        public const string WeakHardwareOrLowInternetTitle = "Optimization for weak hardware or low Internet";
        public const string WeakHardwareOrLowInternetTooltip = "Less load on the computer but will slow down loading.";

        public const string EmptyPlaylistsWithDescriptionTitle = "'Empty' command will delete also Playlist's description";
        public const string EmptyPlaylistsWithCoverTitle = "'Empty' command will delete also Playlist's cover";

        public const string StartupAutoSyncsTitle = "Run auto syncs on Windows startup";

        public const string DisplayPlaylistHeaderTitle = "Display Header";
        public const string DisplayPlaylistCoversTitle = "Display Playlist Covers";
        

        /// <summary>
        /// The parenthetical performance warnings are part of the label text itself, so shortening
        /// a label also removes its warning from the displayed text.
        /// </summary>
        public const string DisplaySongsGenreTitle = "Display Song Genre (will slow down loading)";
        public const string DisplaySongsYearTitle = "Display Song Release Year (will slow down loading)";
        public const string DisplaySongsComposerTitle = "Display Song Composer (will slow down loading)";

        public const string DisplayTrackImagesTitle = "Display Track Images (may slow down loading)";

        public const string DisplayArtistImagesTitle = "Display Artist Images (may slow down loading)";
      
        public const string DisplaySongsPlays = "Display Song Plays";
        public const string LoadAdditionalTracksInfo = "Load additional tracks information (may slow down loading)";
        public const string LoadAdditionalArtistsInfo = "Load additional artists information (may slow down loading)";


        public const string DisplayAlbumImagesTitle = "Display Album Images";

        public const string DisplayPlaylistDefaultDescriptionTitle = "Don't create IxmeRen playlist description";
        public const string ShowChangesListAfterUpdate = "Show Changes List After Update";
        public const string TurnOnRecentTransfersLoading = "Turn On Recent Transfers Loading( May consume load of RAM )";
        public const string RunSyncsInParallel = "Run autosync in parallel (may disrupt autosyncs order)";
        /// <summary>
        /// This label is paired by prefix with GroupAlbumsByArtistsToolTip, which is declared far
        /// above it.
        /// </summary>
        public const string GroupAlbumsByArtists = "Group albums by artists";

    }
}
