/*
 * Maps each data file of the program to a full path by joining a fixed file name onto
 * IxmeRenLogin.AppLocalFolder through the single helper InAppFolder. Settings, caches, reports,
 * the log and the licence and e-mail text files sit directly in that folder, while the per-source
 * import files sit one level down and the image cache is a folder beside them. Nothing here reads,
 * writes or creates anything: callers open the returned strings, so AppLocalFolder has to hold a
 * folder before the first property is read. OldFiles is the one member not built on that folder.
 * It joins ten file names onto the process's base directory, and each of them is also the file
 * name of a root-level property here, so the two lists have to change together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxmeRen.ViewModels.Api;

namespace IxmeRen.ViewModels.Constants;

/// <summary>
/// The program's files, in its folder (IxmeRenLogin.AppLocalFolder). Each path is worked out when it
/// is read, so it follows the folder that the start sets. The imported files and web URLs of each
/// source are kept in a JSON file of their own under ImportedResources.
/// </summary>
public static class Paths
{
    /// <summary>
    /// Name of the one subfolder under the program's folder. Every imported-source property passes
    /// it as its first part, so renaming it moves all of them at once, while files already stored
    /// under the old name stay there and are no longer found.
    /// </summary>
    private const string ImportedResourcesFolder = "ImportedResources";

    /// <summary>
    /// Puts AppLocalFolder in front of the given parts and lets Path.Combine join them with the
    /// platform's separator. For example, with the folder C:\Data on Windows and the parts
    /// ImportedResources and CsvTracks.json, the result is
    /// C:\Data\ImportedResources\CsvTracks.json. Path.Combine throws ArgumentNullException when any
    /// part, the folder included, is null. It also discards everything before a rooted part, so
    /// each part passed here must stay a relative name. A new array and a new string are built on
    /// every read, and a path a caller keeps does not follow a later change of the folder.
    /// </summary>
    private static string InAppFolder(params string[] parts) =>
        Path.Combine(new[] { IxmeRenLogin.AppLocalFolder }.Concat(parts).ToArray());

    /// <summary>
    /// The file name string is the only place each root-level file is named. Changing one makes the
    /// program look for a new file and leave the old one behind, and ten of these names must stay
    /// equal to the entries of OldFiles.
    /// </summary>
    public static string AutoSyncAlbumsReport => InAppFolder("AutoSyncAlbumsReport.json");
    public static string AutoSyncCaches => InAppFolder("AutoSyncCaches.json");
    public static string AutoSyncModels => InAppFolder("AutoSyncModels.json");
    public static string AutoSyncTracksReport => InAppFolder("AutoSyncTracksReport.json");
    public static string FavMusicServices => InAppFolder("FavMusicServices.json");
    public static string IgnoredTracks => InAppFolder("IgnoredTracks.json");
    /// <summary>
    /// ImageCache.json here and the ImageCache folder of ImageCacheDirectory lie side by side in
    /// the same folder. Only the .json extension keeps the two names apart, so neither may be
    /// renamed onto the other.
    /// </summary>
    public static string ImageCache => InAppFolder("ImageCache.json");
    public static string LanguageSettings => InAppFolder("LanguageSettings.json");
    /// <summary>
    /// Among the root-level entries, only LicenseKey, LogFile and UserEmail have a name that does
    /// not end in .json.
    /// </summary>
    public static string LicenseKey => InAppFolder("LicenseKey.txt");
    public static string LogFile => InAppFolder("IxmeRen.log");
    public static string MusicServicesData => InAppFolder("MusicServicesData.json");
    public static string RunAppSettings => InAppFolder("RunAppSettings.json");
    public static string SelectedTheme => InAppFolder("SelectedTheme.json");
    public static string Settings => InAppFolder("Settings.json");
    public static string TransferHistory => InAppFolder("TransferHistory.json");
    public static string TransferTracker => InAppFolder("TransferTracker.json");
    public static string UserEmail => InAppFolder("UserEmail.txt");
    public static string WindowInfo => InAppFolder("WindowInfo.json");
    /// <summary>
    /// Imported-source entries start here: each joins ImportedResourcesFolder and its own file
    /// name, so a source gets one file for each kind its property names end in: Playlists, Albums,
    /// Artists or Tracks. File names must stay distinct, because two properties with the same name
    /// would read and write one file. The list is in ordinal order, with capitals before lower
    /// case, which is why a name starting DJ precedes one starting De; the order has no effect at
    /// run time but shows where a new entry belongs.
    /// </summary>
    public static string AbletonPlaylists => InAppFolder(ImportedResourcesFolder, "AbletonPlaylists.json");
    public static string AccuRadioPlaylists => InAppFolder(ImportedResourcesFolder, "AccuRadioPlaylists.json");
    public static string AddMyMusicAlbums => InAppFolder(ImportedResourcesFolder, "AddMyMusicAlbums.json");
    public static string AmazonPrimeVideoPlaylists => InAppFolder(ImportedResourcesFolder, "AmazonPrimeVideoPlaylists.json");
    public static string AppleTVPlaylists => InAppFolder(ImportedResourcesFolder, "AppleTVPlaylists.json");
    public static string AudirvanaPlaylists => InAppFolder(ImportedResourcesFolder, "AudirvanaPlaylists.json");
    public static string BBCPlaylists => InAppFolder(ImportedResourcesFolder, "BBCPlaylists.json");
    public static string BillBoardPlaylists => InAppFolder(ImportedResourcesFolder, "BillBoardPlaylists.json");
    public static string BlipFmPlaylists => InAppFolder(ImportedResourcesFolder, "BlipFmPlaylists.json");
    public static string BugsPlaylists => InAppFolder(ImportedResourcesFolder, "BugsPlaylists.json");
    /// <summary>
    /// This group, like several below, has all four kinds; a source with fewer kinds simply has no
    /// property for the others.
    /// </summary>
    public static string CsvAlbums => InAppFolder(ImportedResourcesFolder, "CsvAlbums.json");
    public static string CsvArtists => InAppFolder(ImportedResourcesFolder, "CsvArtists.json");
    public static string CsvPlaylists => InAppFolder(ImportedResourcesFolder, "CsvPlaylists.json");
    public static string CsvTracks => InAppFolder(ImportedResourcesFolder, "CsvTracks.json");
    public static string DJucedPlaylists => InAppFolder(ImportedResourcesFolder, "DJucedPlaylists.json");
    public static string DefectedAlbums => InAppFolder(ImportedResourcesFolder, "DefectedAlbums.json");
    public static string DiscogsAlbums => InAppFolder(ImportedResourcesFolder, "DiscogsAlbums.json");
    public static string DisneyPlusPlaylists => InAppFolder(ImportedResourcesFolder, "DisneyPlusPlaylists.json");
    public static string DjayProAlbums => InAppFolder(ImportedResourcesFolder, "DjayProAlbums.json");
    public static string DjayProArtists => InAppFolder(ImportedResourcesFolder, "DjayProArtists.json");
    public static string DjayProPlaylists => InAppFolder(ImportedResourcesFolder, "DjayProPlaylists.json");
    public static string DjayProTracks => InAppFolder(ImportedResourcesFolder, "DjayProTracks.json");
    public static string FloMusicPlaylists => InAppFolder(ImportedResourcesFolder, "FloMusicPlaylists.json");
    public static string Foobar2000Playlists => InAppFolder(ImportedResourcesFolder, "Foobar2000Playlists.json");
    public static string GeniePlaylists => InAppFolder(ImportedResourcesFolder, "GeniePlaylists.json");
    public static string GlobalUndergroundPlaylists => InAppFolder(ImportedResourcesFolder, "GlobalUndergroundPlaylists.json");
    public static string GroovesharkPlaylists => InAppFolder(ImportedResourcesFolder, "GroovesharkPlaylists.json");
    public static string HBOMaxPlaylists => InAppFolder(ImportedResourcesFolder, "HBOMaxPlaylists.json");
    public static string HeartPlaylists => InAppFolder(ImportedResourcesFolder, "HeartPlaylists.json");
    public static string HmvStoreAlbums => InAppFolder(ImportedResourcesFolder, "HmvStoreAlbums.json");
    public static string HuluPlaylists => InAppFolder(ImportedResourcesFolder, "HuluPlaylists.json");
    public static string IMDbPlaylists => InAppFolder(ImportedResourcesFolder, "IMDbPlaylists.json");
    public static string ITunesAlbums => InAppFolder(ImportedResourcesFolder, "ITunesAlbums.json");
    public static string ITunesArtists => InAppFolder(ImportedResourcesFolder, "ITunesArtists.json");
    public static string ITunesPlaylists => InAppFolder(ImportedResourcesFolder, "ITunesPlaylists.json");
    public static string IxmeRenServiceAlbums => InAppFolder(ImportedResourcesFolder, "IxmeRenServiceAlbums.json");
    public static string IxmeRenServiceArtists => InAppFolder(ImportedResourcesFolder, "IxmeRenServiceArtists.json");
    public static string IxmeRenServicePlaylists => InAppFolder(ImportedResourcesFolder, "IxmeRenServicePlaylists.json");
    public static string IxmeRenServiceTracks => InAppFolder(ImportedResourcesFolder, "IxmeRenServiceTracks.json");
    public static string JRiverMediaCenterPlaylists => InAppFolder(ImportedResourcesFolder, "JRiverMediaCenterPlaylists.json");
    public static string JellyfinXmlPlaylists => InAppFolder(ImportedResourcesFolder, "JellyfinXmlPlaylists.json");
    public static string JpcPlaylists => InAppFolder(ImportedResourcesFolder, "JpcPlaylists.json");
    public static string JsonPlaylists => InAppFolder(ImportedResourcesFolder, "JsonPlaylists.json");
    public static string JsonTracks => InAppFolder(ImportedResourcesFolder, "JsonTracks.json");
    public static string JunoPlaylists => InAppFolder(ImportedResourcesFolder, "JunoPlaylists.json");
    public static string KcrwPlaylists => InAppFolder(ImportedResourcesFolder, "KcrwPlaylists.json");
    public static string KuGouPlaylists => InAppFolder(ImportedResourcesFolder, "KuGouPlaylists.json");
    public static string LangitmusikPlaylists => InAppFolder(ImportedResourcesFolder, "LangitmusikPlaylists.json");
    public static string LinkfirePlaylists => InAppFolder(ImportedResourcesFolder, "LinkfirePlaylists.json");
    /// <summary>
    /// M3U8Playlists and M3UPlaylists keep separate files even though their names share a prefix,
    /// so entries of the two never mix.
    /// </summary>
    public static string M3U8Playlists => InAppFolder(ImportedResourcesFolder, "M3U8Playlists.json");
    public static string M3UPlaylists => InAppFolder(ImportedResourcesFolder, "M3UPlaylists.json");
    public static string MTVPlaylists => InAppFolder(ImportedResourcesFolder, "MTVPlaylists.json");
    /// <summary>
    /// MediaMonkeyDb is the one imported entry whose name ends in none of the four kinds; its file
    /// still lies in ImportedResources beside the others.
    /// </summary>
    public static string MediaMonkeyDb => InAppFolder(ImportedResourcesFolder, "MediaMonkeyDb.json");
    public static string MelonPlaylists => InAppFolder(ImportedResourcesFolder, "MelonPlaylists.json");
    public static string MerchbarAlbums => InAppFolder(ImportedResourcesFolder, "MerchbarAlbums.json");
    public static string MixCloudPlaylists => InAppFolder(ImportedResourcesFolder, "MixCloudPlaylists.json");
    public static string MoovPlaylists => InAppFolder(ImportedResourcesFolder, "MoovPlaylists.json");
    public static string MusiPlaylists => InAppFolder(ImportedResourcesFolder, "MusiPlaylists.json");
    public static string MusicBeePlaylists => InAppFolder(ImportedResourcesFolder, "MusicBeePlaylists.json");
    public static string MusicBrainzPlaylists => InAppFolder(ImportedResourcesFolder, "MusicBrainzPlaylists.json");
    public static string MusicFinlandPlaylists => InAppFolder(ImportedResourcesFolder, "MusicFinlandPlaylists.json");
    public static string NTSRadioPlaylists => InAppFolder(ImportedResourcesFolder, "NTSRadioPlaylists.json");
    public static string NaverVibePlaylists => InAppFolder(ImportedResourcesFolder, "NaverVibePlaylists.json");
    public static string NetflixPlaylists => InAppFolder(ImportedResourcesFolder, "NetflixPlaylists.json");
    public static string OpenFmPlaylists => InAppFolder(ImportedResourcesFolder, "OpenFmPlaylists.json");
    public static string PlsPlaylists => InAppFolder(ImportedResourcesFolder, "PlsPlaylists.json");
    public static string PopMusicAlbums => InAppFolder(ImportedResourcesFolder, "PopMusicAlbums.json");
    public static string RedditAlbums => InAppFolder(ImportedResourcesFolder, "RedditAlbums.json");
    public static string RedditArtists => InAppFolder(ImportedResourcesFolder, "RedditArtists.json");
    public static string RedditPlaylists => InAppFolder(ImportedResourcesFolder, "RedditPlaylists.json");
    public static string RekordboxAlbums => InAppFolder(ImportedResourcesFolder, "RekordboxAlbums.json");
    public static string RekordboxArtists => InAppFolder(ImportedResourcesFolder, "RekordboxArtists.json");
    public static string RekordboxPlaylists => InAppFolder(ImportedResourcesFolder, "RekordboxPlaylists.json");
    public static string RekordboxTracks => InAppFolder(ImportedResourcesFolder, "RekordboxTracks.json");
    /// <summary>
    /// The entries whose names add Txt to another entry's name, like the one further down that adds
    /// Url, point to files of their own, so the two sets are stored apart.
    /// </summary>
    public static string RekordboxTxtAlbums => InAppFolder(ImportedResourcesFolder, "RekordboxTxtAlbums.json");
    public static string RekordboxTxtArtists => InAppFolder(ImportedResourcesFolder, "RekordboxTxtArtists.json");
    public static string RekordboxTxtPlaylists => InAppFolder(ImportedResourcesFolder, "RekordboxTxtPlaylists.json");
    public static string RekordboxTxtTracks => InAppFolder(ImportedResourcesFolder, "RekordboxTxtTracks.json");
    public static string RessoPlaylists => InAppFolder(ImportedResourcesFolder, "RessoPlaylists.json");
    public static string RockbotPlaylists => InAppFolder(ImportedResourcesFolder, "RockbotPlaylists.json");
    public static string RollingStonePlaylists => InAppFolder(ImportedResourcesFolder, "RollingStonePlaylists.json");
    public static string RoonAlbums => InAppFolder(ImportedResourcesFolder, "RoonAlbums.json");
    public static string RoonArtists => InAppFolder(ImportedResourcesFolder, "RoonArtists.json");
    public static string RoonPlaylists => InAppFolder(ImportedResourcesFolder, "RoonPlaylists.json");
    public static string RoonTracks => InAppFolder(ImportedResourcesFolder, "RoonTracks.json");
    public static string RssPlaylists => InAppFolder(ImportedResourcesFolder, "RssPlaylists.json");
    public static string SamsungPlaylists => InAppFolder(ImportedResourcesFolder, "SamsungPlaylists.json");
    public static string SeratoDjTracks => InAppFolder(ImportedResourcesFolder, "SeratoDjTracks.json");
    public static string SetlistFmPlaylists => InAppFolder(ImportedResourcesFolder, "SetlistFmPlaylists.json");
    public static string ShazamAlbums => InAppFolder(ImportedResourcesFolder, "ShazamAlbums.json");
    public static string ShazamArtists => InAppFolder(ImportedResourcesFolder, "ShazamArtists.json");
    public static string ShazamPlaylists => InAppFolder(ImportedResourcesFolder, "ShazamPlaylists.json");
    public static string ShazamTracks => InAppFolder(ImportedResourcesFolder, "ShazamTracks.json");
    public static string SheetMusicPlusPlaylists => InAppFolder(ImportedResourcesFolder, "SheetMusicPlusPlaylists.json");
    public static string SonosPlaylists => InAppFolder(ImportedResourcesFolder, "SonosPlaylists.json");
    public static string SoribadaPlaylists => InAppFolder(ImportedResourcesFolder, "SoribadaPlaylists.json");
    public static string SoundXyzPlaylists => InAppFolder(ImportedResourcesFolder, "SoundXyzPlaylists.json");
    public static string SpinitronPlaylists => InAppFolder(ImportedResourcesFolder, "SpinitronPlaylists.json");
    /// <summary>
    /// The Subreddit entries and the three entries above whose names they contain use separate
    /// files.
    /// </summary>
    public static string SubredditAlbums => InAppFolder(ImportedResourcesFolder, "SubredditAlbums.json");
    public static string SubredditArtists => InAppFolder(ImportedResourcesFolder, "SubredditArtists.json");
    public static string SubredditPlaylists => InAppFolder(ImportedResourcesFolder, "SubredditPlaylists.json");
    public static string TargetPlaylists => InAppFolder(ImportedResourcesFolder, "TargetPlaylists.json");
    public static string TikTokTracks => InAppFolder(ImportedResourcesFolder, "TikTokTracks.json");
    public static string TimePlaylists => InAppFolder(ImportedResourcesFolder, "TimePlaylists.json");
    public static string TopsifyPlaylists => InAppFolder(ImportedResourcesFolder, "TopsifyPlaylists.json");
    public static string TraktPlaylists => InAppFolder(ImportedResourcesFolder, "TraktPlaylists.json");
    public static string TraktorPlaylists => InAppFolder(ImportedResourcesFolder, "TraktorPlaylists.json");
    public static string TraktorTracks => InAppFolder(ImportedResourcesFolder, "TraktorTracks.json");
    public static string TraxsourcePlaylists => InAppFolder(ImportedResourcesFolder, "TraxsourcePlaylists.json");
    public static string TuneFindPlaylists => InAppFolder(ImportedResourcesFolder, "TuneFindPlaylists.json");
    public static string TxtAlbums => InAppFolder(ImportedResourcesFolder, "TxtAlbums.json");
    public static string TxtArtists => InAppFolder(ImportedResourcesFolder, "TxtArtists.json");
    public static string TxtPlaylists => InAppFolder(ImportedResourcesFolder, "TxtPlaylists.json");
    public static string TxtTracks => InAppFolder(ImportedResourcesFolder, "TxtTracks.json");
    public static string VikiPlaylists => InAppFolder(ImportedResourcesFolder, "VikiPlaylists.json");
    public static string VirtualDJPlaylists => InAppFolder(ImportedResourcesFolder, "VirtualDJPlaylists.json");
    public static string VirtualDJUrlPlaylists => InAppFolder(ImportedResourcesFolder, "VirtualDJUrlPlaylists.json");
    public static string VkMusicUrlPlaylists => InAppFolder(ImportedResourcesFolder, "VkMusicUrlPlaylists.json");
    public static string WebUrlPlaylists => InAppFolder(ImportedResourcesFolder, "WebUrlPlaylists.json");
    public static string WikipediaPlaylists => InAppFolder(ImportedResourcesFolder, "WikipediaPlaylists.json");
    public static string WplPlaylists => InAppFolder(ImportedResourcesFolder, "WplPlaylists.json");
    public static string XmlAlbums => InAppFolder(ImportedResourcesFolder, "XmlAlbums.json");
    public static string XmlArtists => InAppFolder(ImportedResourcesFolder, "XmlArtists.json");
    public static string XmlPlaylists => InAppFolder(ImportedResourcesFolder, "XmlPlaylists.json");
    public static string XspfPlaylists => InAppFolder(ImportedResourcesFolder, "XspfPlaylists.json");
    public static string ZplPlaylists => InAppFolder(ImportedResourcesFolder, "ZplPlaylists.json");
    /// <summary>
    /// The file name drops the property's leading underscore, so this is the one imported entry
    /// whose file name is not its property name plus .json.
    /// </summary>
    public static string _1001TracklistsPlaylists => InAppFolder(ImportedResourcesFolder, "1001TracklistsPlaylists.json");

    /// <summary>
    /// Returns a folder, not a file: the path has no extension and, like the file paths, is only a
    /// string, so nothing here creates the folder or checks that it exists.
    /// </summary>
    public static string ImageCacheDirectory => InAppFolder("ImageCache");

    /// <summary>
    /// The data files as older versions kept them, beside the program; the start moves them into
    /// the program's folder.
    /// </summary>
    public static IEnumerable<string> OldFiles => new[]
    {
        "LicenseKey.txt", "UserEmail.txt", "FavMusicServices.json", "TransferTracker.json", "MusicServicesData.json",
        "AutoSyncModels.json", "AutoSyncCaches.json", "SelectedTheme.json", "RunAppSettings.json", "LanguageSettings.json"
    }.Select(x => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, x));
}
