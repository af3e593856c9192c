/*
 * String constants for command captions, plus status and filter labels that sit beside them, such
 * as match levels and result states. Every ViewOn constant begins with CommandsBase.ViewOn, and
 * most import captions begin with CommandsBase.ImportFrom. ItunesExport and ExportToCsv begin with
 * CommandsBase.ExportTo, so those shared prefixes can group captions. As C# consts, the values are
 * copied into referencing assemblies at compile time, so editing a caption means rebuilding those
 * assemblies.
 */
namespace IxmeRen.ViewModels.Constants;

public static class Commands
{
    public const string Open = "Open";
    public const string Empty = "Empty";
    public const string Duplicate = "Duplicate";
    public const string Clone = "Clone";
    public const string Merge = "Merge";
    public const string Split = "Split";
    public const string Upload = "Upload";
    public const string Shuffle = "Shuffle";
    public const string ShareFacebook = "Share on Facebook";
    public const string ShareOnTwitter = "Share on Twitter";
    public const string Share = "Share";
    public const string ShowTrackDetails = "Show Track Details";
    public const string CreateSmartPlaylist = "Create Smart Playlist";
    public const string DeleteDuplicateTracks = "Delete duplicate tracks"; 
    /// <summary>
    /// Delete is a prefix of DeleteDuplicateTracks' text, so a StartsWith test on Delete also
    /// matches that caption.
    /// </summary>
    public const string Delete = "Delete"; 
    public const string Help = "Help";
    public const string Edit = "Edit";
    public const string AddToPlaylist = "Add to playlist";
    public const string AddNewTrack = "Add new track";
    public const string CreatePlaylist = "Create playlist";
    public const string ReplaceInPlaylist = "Replace in playlist";
    public const string Run = "Run";
    /// <summary>
    /// The name is Sync, but the text is the full word Synchronize.
    /// </summary>
    public const string Sync = "Synchronize";
    public const string MarkAsPlayed = "Mark as played";
    /// <summary>
    /// Reload is a prefix of each Reload caption that follows, and each of those adds a lower-case
    /// noun after it.
    /// </summary>
    public const string Reload = "Reload";

    public const string ReloadTracks = "Reload tracks";
    public const string ReloadPlaylists = "Reload playlists";
    public const string ReloadAlbums = "Reload albums";
    public const string ReloadArtists = "Reload artists";
    public const string WebUrlImport = "Import from Web URL";
    public const string CSVImport = "Import from CSV file";
    public const string XspfImport = "Import from XSPF file";
    public const string TXTImport = "Import from TXT file";
    /// <summary>
    /// This text shares "Import from M3U" with M3U8Import, so a prefix test on that part matches
    /// both captions.
    /// </summary>
    public const string M3UImport = "Import from M3U file";
    public const string M3U8Import = "Import from M3U8 file";
    public const string JSONImport = "Import from JSON file";
    public const string XmlImport = "Import from XML file";
    public const string ItunesImport = "Import from iTunes XML file";
    public const string ItunesExport = "Export to iTunes XML file";
    public const string NMLImport = "Import from Traktor NML file";
    public const string SeratoImport = "Import from Serato database V2 file";
    /// <summary>
    /// Neither LoadFromM3U nor MixxxImport below starts with CommandsBase.ImportFrom, so a prefix
    /// match on that base text skips them.
    /// </summary>
    public const string LoadFromM3U = "Load from M3U";
    public const string RoonImport = "Import from Roon XLSX/XLS file";
    public const string MediaMonkeyImport = "Import from MediaMonkey DB file";
    public const string ZplImport = "Import from ZPL file";
    public const string WplImport = "Import from WPL file";
    public const string AlsImport = "Import from ALS file";
    /// <summary>
    /// ExportAs, ExportUrls and ExportAsMp3 do not begin with CommandsBase.ExportTo. Among the
    /// export captions, only ItunesExport and ExportToCsv do.
    /// </summary>
    public const string ExportAs = "Export as...";
    public const string ExportToCsv = "Export to CSV";
    public const string Sort = "Sort";
    /// <summary>
    /// Excellent through Chosen are labels rather than action names. The text of All is "All
    /// tracks", not "All".
    /// </summary>
    public const string Excellent = "Excellent";
    public const string Good = "Good";
    public const string Normal = "Normal";
    public const string All = "All tracks";
    public const string Bad = "Bad";
    public const string NotFound = "Not found";
    /// <summary>
    /// Found, NotFound and Ignored hold the same text as the matching constants in
    /// ResultHistoryConstants.
    /// </summary>
    public const string Found = "Found";
    public const string Duplicates = "Duplicates";
    public const string Ignored = "Ignored";
    public const string Choose = "Choose";
    public const string Chosen = "Chosen";
    public const string ShowTrackLyrics = "View lyrics";
    public const string MixxxImport = "Import Mixxx playlist";
    public const string MergePlaylists = "Merge playlists";
    
    public const string ViewOnAmazonMusic = "View on Amazon Music";
    public const string ViewOnAppleMusic = "View on Apple Music";
    public const string ViewOnBeatport = "View on Beatport";
    public const string ViewOnBoomplay = "View on Boomplay";
    public const string ViewOnDeezer = "View on Deezer";
    public const string ViewOnLastFm = "View on Last.Fm";
    public const string ViewOnNapster = "View on Napster";
    public const string ViewOnNetEase = "View on NetEase";
    public const string ViewOnPandora = "View on Pandora";
    public const string ViewOnQobuz = "View on Qobuz";
    public const string ViewOnShazam = "View on Shazam";
    public const string ViewOnSoundCloud = "View on SoundCloud";
    /// <summary>
    /// This is the only ViewOn caption that does not name a specific service.
    /// </summary>
    public const string ViewOnSourceService = "View on a source service";
    public const string ViewOnSpotify = "View on Spotify";
    public const string ViewOnTidal = "View on Tidal";
    public const string ViewOnVkMusic = "View on VK Music";
    public const string ViewOnYouTube = "View on YouTube";
    public const string ViewOnYoutubeMusic = "View on YouTube Music";
    public const string ViewOnLetrasMusBr = "View on Letras.mus.br";
    
    /// <summary>
    /// This text differs from AppTabs.YouMightAlsoLike only in letter case.
    /// </summary>
    public const string ShowYouMightAlsoLike = "You might also like";
    public const string RecommendedPlaylists = "Recommended playlists";
    public const string RetryTransferForMissedSongs = "Retry transfer for missed songs";
    public const string Stop = "Stop";
    public const string Completed = "Completed";
    public const string LoadMoreSongs = "Load more songs";
    public const string ShareItemPicture = "Share music picture";
    public const string ViewArtist = "View Artist";
    public const string ViewAlbum = "View Album";
    public const string ExportUrls = "Export Urls";
    public const string ViewTransferResults = "View Transfer Results";
    public const string ViewDetails = "View Details";
    public const string SpotifyStats = "Spotify Stats";
    public const string ExportAsMp3 = "Export as MP3";
}
