/*
 * Fills the section list with one section per importable file format, in the order of the calls,
 * and ends it with the pasted-text section. Every format goes through File. File keeps only the
 * list paths given for it, in the fixed order playlists, albums, artists, tracks. It pairs them
 * with a file type built from the section's name and extensions, the import command's name and the
 * reader. Formats given no Constants.Commands value get their command name from ImportName.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.MusicServices.Files;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SectionViewModels;

namespace IxmeRen.ViewModels.ViewModels.Builders;

/// <summary>
/// The file formats that a part (or FileReaders) reads: a section each, with the imported files' lists that App
/// loads for the format; and the pasted free text.
/// </summary>
public static partial class SectionsBuilder
{
    /// <summary>
    /// Each call appends to the list passed in, so these sections follow whatever it already held,
    /// in the order written here.
    /// </summary>
    static partial void AddFileSections(List<SectionViewModelBase> sections)
    {
        // CSV keeps all four kinds of list; its command name is shared with the djay Pro and
        // Shazam sections below.
        sections.Add(File("CSV", FileReaders.Csv, Constants.Commands.CSVImport, new[] { "csv" },
            Paths.CsvPlaylists, Paths.CsvAlbums, Paths.CsvArtists, Paths.CsvTracks));
        // Text files are split into three sections that share TXTImport and the txt extension but
        // keep different lists: this one keeps playlists and tracks, and the next two keep only
        // albums or only artists.
        sections.Add(File("TXT", FileReaders.Txt, Constants.Commands.TXTImport, new[] { "txt" },
            Paths.TxtPlaylists, null, null, Paths.TxtTracks));
        sections.Add(File("TXT albums", FileReaders.TxtAlbums, Constants.Commands.TXTImport, new[] { "txt" },
            null, Paths.TxtAlbums, null, null));
        sections.Add(File("TXT artists", FileReaders.TxtArtists, Constants.Commands.TXTImport, new[] { "txt" },
            null, null, Paths.TxtArtists, null));
        sections.Add(File("JSON", FileReaders.Json, Constants.Commands.JSONImport, new[] { "json" },
            Paths.JsonPlaylists, null, null, Paths.JsonTracks));
        // Formats with only a playlists list pass one path and let albums, artists and tracks
        // default to null, so File gives them a single category.
        sections.Add(File("M3U", FileReaders.M3U, Constants.Commands.M3UImport, new[] { "m3u" }, Paths.M3UPlaylists));
        sections.Add(File("M3U8", FileReaders.M3U8, Constants.Commands.M3U8Import, new[] { "m3u8" }, Paths.M3U8Playlists));
        // This format has no command constant, so its name is built: ImportName("PLS") gives
        // "Import from PLS file".
        sections.Add(File("PLS", FileReaders.Pls, ImportName("PLS"), new[] { "pls" }, Paths.PlsPlaylists));
        sections.Add(File("XSPF", FileReaders.Xspf, Constants.Commands.XspfImport, new[] { "xspf" }, Paths.XspfPlaylists));
        sections.Add(File("WPL", FileReaders.Wpl, Constants.Commands.WplImport, new[] { "wpl" }, Paths.WplPlaylists));
        sections.Add(File("ZPL", FileReaders.Zpl, Constants.Commands.ZplImport, new[] { "zpl" }, Paths.ZplPlaylists));
        sections.Add(File("XML", FileReaders.Xml, Constants.Commands.XmlImport, new[] { "xml" },
            Paths.XmlPlaylists, Paths.XmlAlbums, Paths.XmlArtists, null));
        // RSS accepts two extensions; xml is also given to several other sections, so the
        // extension alone does not single out a section.
        sections.Add(File("RSS", FileReaders.Rss, ImportName("RSS"), new[] { "rss", "xml" }, Paths.RssPlaylists));
        sections.Add(File("iTunes", FileReaders.ITunes, Constants.Commands.ItunesImport, new[] { "xml" },
            Paths.ITunesPlaylists, Paths.ITunesAlbums, Paths.ITunesArtists, null));
        sections.Add(File("Rekordbox", FileReaders.Rekordbox, ImportName("Rekordbox XML"), new[] { "xml" },
            Paths.RekordboxPlaylists, Paths.RekordboxAlbums, Paths.RekordboxArtists, Paths.RekordboxTracks));
        sections.Add(File("Rekordbox TXT", FileReaders.RekordboxTxt, ImportName("Rekordbox TXT"), new[] { "txt" },
            Paths.RekordboxTxtPlaylists, Paths.RekordboxTxtAlbums, Paths.RekordboxTxtArtists, Paths.RekordboxTxtTracks));
        sections.Add(File("Traktor", FileReaders.Traktor, Constants.Commands.NMLImport, new[] { "nml" },
            Paths.TraktorPlaylists, null, null, Paths.TraktorTracks));
        // Serato DJ gets an empty extensions array and only a tracks list.
        sections.Add(File("Serato DJ", FileReaders.SeratoDj, Constants.Commands.SeratoImport, Array.Empty<string>(),
            null, null, null, Paths.SeratoDjTracks));
        sections.Add(File("djay Pro", FileReaders.DjayPro, Constants.Commands.CSVImport, new[] { "csv" },
            Paths.DjayProPlaylists, Paths.DjayProAlbums, Paths.DjayProArtists, Paths.DjayProTracks));
        sections.Add(File("Shazam", FileReaders.Shazam, Constants.Commands.CSVImport, new[] { "csv" },
            Paths.ShazamPlaylists, Paths.ShazamAlbums, Paths.ShazamArtists, Paths.ShazamTracks));
        sections.Add(File("Roon", FileReaders.Roon, Constants.Commands.RoonImport, new[] { "xlsx", "xls" },
            Paths.RoonPlaylists, Paths.RoonAlbums, Paths.RoonArtists, Paths.RoonTracks));
        sections.Add(File("JRiver Media Center", FileReaders.JRiverMediaCenter, ImportName("JRiver"), new[] { "mpl", "xml" },
            Paths.JRiverMediaCenterPlaylists));
        sections.Add(File("Samsung Music", FileReaders.Samsung, ImportName("SMPL"), new[] { "smpl" }, Paths.SamsungPlaylists));
        sections.Add(File("Sonos XML", FileReaders.Sonos, Constants.Commands.XmlImport, new[] { "xml" }, Paths.SonosPlaylists));
        sections.Add(File("Jellyfin XML", FileReaders.Jellyfin, Constants.Commands.XmlImport, new[] { "xml" }, Paths.JellyfinXmlPlaylists));
        sections.Add(File("VirtualDJ", FileReaders.VirtualDj, ImportName("VirtualDJ"),
            new[] { "txt", "csv", "html", "m3u", "vdjfolder" }, Paths.VirtualDJPlaylists));
        sections.Add(File("Ableton", FileReaders.Ableton, Constants.Commands.AlsImport, new[] { "als" }, Paths.AbletonPlaylists));
        sections.Add(File("DJUCED", FileReaders.DJuced, ImportName("DJUCED"), new[] { "db" }, Paths.DJucedPlaylists));
        sections.Add(File("MediaMonkey", FileReaders.MediaMonkey, Constants.Commands.MediaMonkeyImport, new[] { "db" }, Paths.MediaMonkeyDb));
        // The free-text section is not file based, so it is constructed directly and skips File's
        // category building.
        sections.Add(new FreeTextSectionViewModel());
    }

    /// <summary>
    /// A format's section: its lists of imported playlists, albums, artists and tracks (null where it has none of
    /// a kind).
    /// </summary>
    private static FileSectionViewModel File(string name, Func<string, Encoding, Task<ImportedContent>> reader,
        string importCommandName, string[] extensions, string playlists, string albums = null, string artists = null,
        string tracks = null)
    {
        // Trace for TXT (playlists, null, null, tracks): the loop keeps two pairs, (Playlists,
        // TxtPlaylists) then (Tracks, TxtTracks).
        var categories = new List<(MediaItemKind, string)>();
        // The array fixes the order of the categories, so every section lists its kinds in the
        // same order whichever paths it has.
        foreach (var (kind, path) in new[]
                 {
                     (MediaItemKind.Playlists, playlists), (MediaItemKind.Albums, albums),
                     (MediaItemKind.Artists, artists), (MediaItemKind.Tracks, tracks)
                 })
        {
            // A null path means the format has no list of that kind; if all four are null, the
            // section gets an empty category array.
            if (path != null)
            {
                categories.Add((kind, path));
            }
        }

        // The section's name is also used as the file type's name.
        return new FileSectionViewModel(name, new IxmeRenFileType(name, extensions), importCommandName, reader,
            categories.ToArray());
    }

    /// <summary>
    /// Builds the command name for formats that have no Constants.Commands value: "Rekordbox XML"
    /// becomes "Import from Rekordbox XML file".
    /// </summary>
    private static string ImportName(string format) => $"Import from {format} file";
}
