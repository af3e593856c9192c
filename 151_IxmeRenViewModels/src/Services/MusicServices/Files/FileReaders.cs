using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Exceptions;
using IxmeRen.Abstractions.Interfaces;
using IxmeRen.Helper.ITunes;
using IxmeRen.Lib.Ableton;
using IxmeRen.Lib.Csv;
using IxmeRen.Lib.Csv.Factories;
using IxmeRen.Lib.Csv.Formats;
using IxmeRen.Lib.DJuced;
using IxmeRen.Lib.FreeText;
using IxmeRen.Lib.Jellyfin.Parsers;
using IxmeRen.Lib.JRiverMediaCenter;
using IxmeRen.Lib.Json;
using IxmeRen.Lib.Json.Models;
using IxmeRen.Lib.Json.Parsers;
using IxmeRen.Lib.MediaMonkey;
using IxmeRen.Lib.Roon.Parser;
using IxmeRen.Lib.SamsungMusic;
using IxmeRen.Lib.SeratoDj.Parsers;
using IxmeRen.Lib.Sonos.Parsers;
using IxmeRen.Lib.Txt;
using IxmeRen.Lib.VirtualDjFile;
using IxmeRen.Lib.Xml.Models;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.SharedAbstractions.Helpers;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings;
using CsvTrack = IxmeRen.Lib.Csv.Models.TrackModel;
using ITunesTrack = IxmeRen.Helper.ITunes.Track;
using RekordboxXmlParser = IxmeRen.Lib.Rekordbox.RekordboxParser;

namespace IxmeRen.ViewModels.Services.MusicServices.Files;

/// <summary>
/// The readers of the files that the file sections import, one per format: each reads the file with the part that
/// reads its format and gives what it holds as the views list it. A file that holds one playlist gives one playlist,
/// named after it or after the file; a format whose section also lists tracks, albums or artists (Paths.CsvTracks,
/// CsvAlbums, ...) gives the file's tracks too, and the albums and artists they make. A file that can't be read
/// throws an exception whose message is the reader's error: the part's own, or that the file is not of the format.
/// </summary>
public static partial class FileReaders
{
    private const string NoTracksError = "No tracks were found in the file";

    [Flags]
    private enum Kinds
    {
        Playlists = 1,
        Tracks = 2,
        Albums = 4,
        Artists = 8,
        All = Playlists | Tracks | Albums | Artists
    }

    /// <summary>
    /// A CSV of any format that the CSV part knows, the most particular first (a djay Pro or rekordbox export also
    /// has the basic columns). Rows with a playlist title make playlists of that title, the others one of the file.
    /// </summary>
    public static Task<ImportedContent> Csv(string path, Encoding encoding) => ReadCsv(path, encoding, "a CSV file",
        new ShazamFormat(), new JioSaavnFormat(), new AppleFormat(), new DjayProFormat(), new RekordboxFormat(),
        new IxmeRenDetailFormat(), new IxmeRenFormat());

    public static Task<ImportedContent> DjayPro(string path, Encoding encoding) =>
        ReadCsv(path, encoding, "a djay Pro CSV file", new DjayProFormat());

    public static Task<ImportedContent> Shazam(string path, Encoding encoding) =>
        ReadCsv(path, encoding, "a Shazam CSV file", new ShazamFormat());

    /// <summary>
    /// The tab-separated text that rekordbox exports of a playlist, with its header line (the CSV part's rekordbox
    /// format).
    /// </summary>
    public static Task<ImportedContent> RekordboxTxt(string path, Encoding encoding) =>
        ReadCsv(path, encoding, "a rekordbox TXT file", new RekordboxFormat());

    /// <summary>
    /// A TXT of tracks, one a line in the fields' order of the TXT settings: the file as a playlist, and its tracks.
    /// </summary>
    public static Task<ImportedContent> Txt(string path, Encoding encoding) => Read(path, "a TXT file", async () =>
    {
        var result = await NewTxtParser().GetPlaylist(path, encoding);
        Check(result.Result.Tracks.Count, result.FailedToParse);
        var tracks = result.Result.Tracks.Select(x => NewTrack(x.Title, x.Artist, x.Album, x.Duration)).ToList();
        return Content(Kinds.Playlists | Kinds.Tracks, new[] { Playlist(path, result.Result.Title, tracks) }, tracks);
    });

    /// <summary>
    /// A TXT of albums, one "Album - Artist" a line.
    /// </summary>
    public static Task<ImportedContent> TxtAlbums(string path, Encoding encoding) => Read(path, "a TXT file", async () =>
    {
        var result = await NewTxtParser().GetAlbums(path, encoding);
        Check(result.Result.Count, result.FailedToParse);
        var content = new ImportedContent();
        content.Albums.AddRange(result.Result.Select(x => new IxmeRenAlbum { Id = x.NameToSend, Title = x.Title, Artist = x.Artist }));
        return NotEmpty(content);
    });

    /// <summary>
    /// A TXT of artists, one a line.
    /// </summary>
    public static Task<ImportedContent> TxtArtists(string path, Encoding encoding) => Read(path, "a TXT file", async () =>
    {
        var result = await NewTxtParser().GetArtists(path, encoding);
        var content = new ImportedContent();
        content.Artists.AddRange(result.Result.Select(x => new IxmeRenArtist { Id = x.Name, Title = x.Name }));
        return NotEmpty(content);
    });

    /// <summary>
    /// A JSON of playlists: the program's own or a Spotify data export (playlists, library, play history).
    /// </summary>
    public static Task<ImportedContent> Json(string path, Encoding encoding) => Read(path, "a JSON file", async () =>
    {
        var playlists = await JsonParser.ParseJson(path, encoding, new List<IJsonParser<DefaultPlayListModel>>
        {
            new MySpotifyPlaylistsParser(), new SpotifyPlayListParser(), new SpotifyFollowLibraryParser(),
            new SpotifyPlayHistoryParser(), new DefaultPlayListParser()
        });
        return Content(Kinds.Playlists | Kinds.Tracks,
            playlists.Select(x => Playlist(path, x.Title, x.Tracks.Select(t => NewTrack(t.Title, t.Artist, t.Album)))));
    });

    /// <summary>
    /// A JRiver Media Center playlist (.mpl) or library export (.xml).
    /// </summary>
    public static Task<ImportedContent> JRiverMediaCenter(string path, Encoding encoding) =>
        Read(path, "a JRiver Media Center playlist", async () =>
        {
            var playlist = new JRiverMediaCenterParser().GetPlaylist(await DataReadWriter.ReadAllTextAsync(path, encoding), path);
            return Content(Kinds.Playlists, new[]
            {
                Playlist(path, playlist.Title,
                    playlist.Tracks.Select(x => NewTrack(x.Title, x.Artist, x.Album, x.Duration, x.Path, genre: x.Genre)))
            });
        });

    /// <summary>
    /// The tracks that Roon exports (.xlsx), as a playlist of the file.
    /// </summary>
    public static Task<ImportedContent> Roon(string path, Encoding encoding) => Read(path, "a Roon export (.xlsx)", () => Task.Run(() =>
    {
        var tracks = RoonParser.ParseExcelFile(path).Select(x => NewTrack(x.Title, x.Artist, x.AlbumName, location: x.Path)).ToList();
        return Content(Kinds.All, new[] { Playlist(path, null, tracks) }, tracks);
    }));

    /// <summary>
    /// A Samsung Music playlist (.smpl).
    /// </summary>
    public static Task<ImportedContent> Samsung(string path, Encoding encoding) => Read(path, "a Samsung Music playlist (.smpl)", async () =>
    {
        var playlist = SamsungParser.ParsePlaylist(path, await DataReadWriter.ReadAllTextAsync(path, encoding));
        return Content(Kinds.Playlists, new[]
        {
            Playlist(path, playlist.Title, (playlist.Tracks ?? new()).Select(x => NewTrack(x.Title, x.Artist, location: x.Path)))
        });
    });

    public static Task<ImportedContent> Sonos(string path, Encoding encoding) =>
        Read(path, "a Sonos playlist", () => ReadXmlPlaylists(path, encoding, SonosParser.GetInstance(), Kinds.Playlists));

    public static Task<ImportedContent> Jellyfin(string path, Encoding encoding) =>
        Read(path, "a Jellyfin playlist", () => ReadXmlPlaylists(path, encoding, JellyfinParser.GetInstance(), Kinds.Playlists));

    /// <summary>
    /// An XML playlist of a media server, read by the parser whose mark (its content identifier) the file holds.
    /// </summary>
    public static Task<ImportedContent> Xml(string path, Encoding encoding) => Read(path, "an XML playlist", async () =>
    {
        var text = await DataReadWriter.ReadAllTextAsync(path, encoding);
        var parser = new IFileParser<XmlPlaylist>[] { JellyfinParser.GetInstance(), SonosParser.GetInstance() }
                         .FirstOrDefault(x => text.Contains(((IContentIdentifier)x).ContentIdentifier))
                     ?? throw new WrongFormatException("The file is not an XML playlist of Jellyfin or Sonos");
        return await ReadXmlPlaylists(path, encoding, parser, Kinds.Playlists | Kinds.Albums | Kinds.Artists);
    });

    /// <summary>
    /// A playlist that VirtualDJ exports (.txt, .csv, .html, .m3u, .vdjfolder).
    /// </summary>
    public static Task<ImportedContent> VirtualDj(string path, Encoding encoding) => Read(path, "a VirtualDJ playlist", async () =>
    {
        var playlists = new VirtualDjFileClient().ParsePlaylists(path, await DataReadWriter.ReadAllTextAsync(path, encoding));
        return Content(Kinds.Playlists, playlists.Select(x => Playlist(path, x.Title,
            x.Tracks.Select(t => NewTrack(t.Title, t.Artist, duration: t.Duration, location: t.Path, id: t.Id)))));
    });

    /// <summary>
    /// An Ableton Live set (.als): gzip, which the part reads through a text encoding, so one that keeps every byte.
    /// </summary>
    public static Task<ImportedContent> Ableton(string path, Encoding encoding) => Read(path, "an Ableton Live set (.als)", () => Task.Run(() =>
    {
        var playlist = AbletonParser.ParsePlaylist(path, Encoding.Latin1, null);
        return Content(Kinds.Playlists, new[]
        {
            Playlist(path, playlist.Title, (playlist.Tracks ?? new()).Select(x =>
                NewTrack(x.Title, x.Artist, x.Album, Seconds(x.Duration), x.FilePath)))
        });
    }));

    /// <summary>
    /// The playlists of a DJuced database.
    /// </summary>
    public static Task<ImportedContent> DJuced(string path, Encoding encoding) => Read(path, "a DJuced database", () => Task.Run(() =>
        Content(Kinds.Playlists, DJucedParser.ParsePlaylists(path).Select(x => Playlist(path, x.Title, x.Tracks.Select(t =>
            NewTrack(t.Title, t.Artist, t.Album, Seconds(t.Length), t.AbsolutePath, t.Id, t.Genre)))))));

    /// <summary>
    /// The tracks of a Serato DJ library ("database V2").
    /// </summary>
    public static Task<ImportedContent> SeratoDj(string path, Encoding encoding) => Read(path, "a Serato DJ database", async () =>
        Content(Kinds.Tracks, Array.Empty<IxmeRenPlayList>(),
            (await DatabaseV2Parser.GetTracks(path)).Select(x => NewTrack(x.Title, x.Artist, x.Album, location: x.Path))));

    /// <summary>
    /// A rekordbox XML library: its playlists and its collection's tracks.
    /// </summary>
    public static Task<ImportedContent> Rekordbox(string path, Encoding encoding) => Read(path, "a rekordbox XML library", () => Task.Run(() =>
    {
        var collection = new RekordboxXmlParser().GetCollection(path);
        var tracks = collection.TracksCollection
            .Select(x => NewTrack(x.Title, x.Artist, x.Album, Seconds(x.Duration), x.Path, x.Id)).ToList();
        var byId = tracks.GroupBy(x => x.Id).ToDictionary(x => x.Key, x => x.First());
        return Content(Kinds.All, collection.Playlists.Select(x =>
            Playlist(path, x.Title, x.TrackIds.Where(id => id != null && byId.ContainsKey(id)).Select(id => Copy(byId[id])))), tracks);
    }));

    /// <summary>
    /// The playlists of a MediaMonkey database (auto-playlists by their rules).
    /// </summary>
    public static Task<ImportedContent> MediaMonkey(string path, Encoding encoding) => Read(path, "a MediaMonkey database", async () =>
    {
        var database = new MediaMonkeyDatabase(path);
        var playlists = new List<IxmeRenPlayList>();
        foreach (var playlist in await database.GetPlaylists())
        {
            playlists.Add(Playlist(path, playlist.PlaylistName, (await database.GetPlaylistTracks(playlist.IdPlaylist)).Select(x =>
                NewTrack(x.SongTitle, x.Artist, x.Album, x.SongLength > 0 ? TimeConverter.GetTimeFromMs(x.SongLength) : null,
                    x.SongPath, x.ID.ToString(), x.Genre))));
        }

        return Content(Kinds.Playlists, playlists);
    });

    /// <summary>
    /// An iTunes library (.xml): its playlists, and the albums and artists of their tracks.
    /// </summary>
    public static Task<ImportedContent> ITunes(string path, Encoding encoding) => Read(path, "an iTunes library (.xml)", async () =>
        Content(Kinds.Playlists | Kinds.Albums | Kinds.Artists,
            (await new TunesLibrary().Parse(path)).Select(x => ToIxmeRenPlaylist(path, x))));

    /// <summary>
    /// Pasted text, a track a line, as the free text part reads it; its tracks as a playlist.
    /// </summary>
    public static ImportedContent FreeText(string text)
    {
        const string title = "Free text";
        var tracks = FreeTextParser.ParseTracks(text ?? string.Empty).Select(x => NewTrack(x.Title, x.Artist)).ToList();
        if (tracks.Count == 0)
        {
            throw new WrongFormatException("No tracks were found in the text");
        }

        return Content(Kinds.Playlists | Kinds.Tracks, new[] { Playlist(title, title, tracks) }, tracks);
    }

    /// <summary>
    /// Runs a reader. The part's own errors and the file system's say what went wrong; any other failure (of the XML,
    /// JSON, SQLite or zip reader under the part) means that the file is not of the format.
    /// </summary>
    private static async Task<ImportedContent> Read(string path, string format, Func<Task<ImportedContent>> read)
    {
        if (!File.Exists(path))
        {
            throw new FileNotFoundException($"File {path} not found", path);
        }

        try
        {
            return await read();
        }
        catch (Exception e) when (e is not IOException && e.GetType().Namespace?.StartsWith("IxmeRen") != true)
        {
            throw new WrongFormatException($"The file is not {format}");
        }
    }

    private static Task<ImportedContent> ReadCsv(string path, Encoding encoding, string format, params CsvFormat[] formats) =>
        Read(path, format, async () =>
        {
            var (tracks, failedLines) = (await new ParserFactory(formats).GetParser(path, encoding)).ParseFile();
            Check(tracks.Count, failedLines);
            var read = tracks.Select(x => (x.PlaylistTitle, Track: ToIxmeRenTrack(x))).ToList();
            return Content(Kinds.All, read.GroupBy(x => string.IsNullOrWhiteSpace(x.PlaylistTitle) ? null : x.PlaylistTitle)
                .Select(x => Playlist(path, x.Key, x.Select(t => t.Track))), read.Select(x => x.Track));
        });

    private static async Task<ImportedContent> ReadXmlPlaylists(string path, Encoding encoding, IFileParser<XmlPlaylist> parser, Kinds kinds) =>
        Content(kinds, (await parser.Parse(path, encoding)).Select(x => ToIxmeRenPlaylist(path, x)));

    /// <summary>
    /// The TXT part set to the order of a line's fields that the TXT settings give.
    /// </summary>
    private static TxtParser NewTxtParser()
    {
        var settings = SettingsViewModel.TxtSettingsTab;
        return new TxtParser
        {
            TxtFormat = string.Join(" - ", settings.FirstTxtFormatItem, settings.SecondTxtFormatItem, settings.ThirdTxtFormatItem)
        };
    }

    /// <summary>
    /// Where the part read nothing, the lines that it failed on are the error; where it read some, they are logged.
    /// </summary>
    private static void Check(int readCount, IEnumerable<Exception> failures)
    {
        var failed = failures?.ToList() ?? new List<Exception>();
        if (failed.Count == 0)
        {
            return;
        }

        if (readCount > 0)
        {
            IxmeRenLogger.Logger.LogExceptions(failed, "Lines of an imported file could not be read");
            return;
        }

        throw new WrongFormatException("These lines could not be read:" + Environment.NewLine +
                                       string.Join(Environment.NewLine, failed.Take(10).Select(x => x.Message)));
    }

    /// <summary>
    /// The file's playlists that hold tracks and, where the format's section lists them, the file's tracks (given,
    /// or each of the playlists' tracks once) and the albums and artists that they make. Each kind gets its own
    /// copies, so that ticking an item in one tab doesn't tick it in another.
    /// </summary>
    private static ImportedContent Content(Kinds kinds, IEnumerable<IxmeRenPlayList> playlists, IEnumerable<IxmeRenTrack> tracks = null)
    {
        var content = new ImportedContent();
        var read = playlists.Where(x => x.AllTracks.Count > 0).ToList();
        // A track without an id is its own.
        var all = (tracks ?? read.SelectMany(x => x.AllTracks).DistinctBy(x => string.IsNullOrEmpty(x.Id) ? x : (object)x.Id)).ToList();

        if (kinds.HasFlag(Kinds.Playlists))
        {
            content.Playlists.AddRange(read);
        }

        if (kinds.HasFlag(Kinds.Tracks))
        {
            content.Tracks.AddRange(all.Select(Copy));
        }

        if (kinds.HasFlag(Kinds.Albums))
        {
            content.Albums.AddRange(all.Where(x => !string.IsNullOrWhiteSpace(x.Album)).GroupBy(x => (x.Album, x.Artist))
                .Select(x => new IxmeRenAlbum
                {
                    Id = $"{x.Key.Artist} - {x.Key.Album}", Title = x.Key.Album, Artist = x.Key.Artist, AllTracks = new(x.Select(Copy))
                }));
        }

        if (kinds.HasFlag(Kinds.Artists))
        {
            content.Artists.AddRange(all.Where(x => !string.IsNullOrWhiteSpace(x.Artist)).GroupBy(x => x.Artist)
                .Select(x => new IxmeRenArtist { Id = x.Key, Title = x.Key, AllTracks = new(x.Select(Copy)) }));
        }

        return NotEmpty(content);
    }

    private static ImportedContent NotEmpty(ImportedContent content) =>
        content.IsEmpty ? throw new WrongFormatException(NoTracksError) : content;

    /// <summary>
    /// A playlist of the file, named after the file where the part gives it no name.
    /// </summary>
    private static IxmeRenPlayList Playlist(string path, string title, IEnumerable<IxmeRenTrack> tracks)
    {
        var playlist = tracks.ToIxmeRenPlaylist(string.IsNullOrWhiteSpace(title) ? FileTitle(path) : title);
        playlist.Id = $"{path}|{playlist.Title}";
        return playlist;
    }

    private static IxmeRenTrack NewTrack(string title, string artist, string album = null, string duration = null,
        string location = null, string id = null, string genre = null) => new()
    {
        Id = id ?? location ?? string.Empty,
        Title = title ?? string.Empty,
        Artist = artist ?? string.Empty,
        Album = album ?? string.Empty,
        Duration = duration ?? string.Empty,
        Url = location ?? string.Empty,
        Genre = genre ?? string.Empty
    };

    private static IxmeRenTrack Copy(IxmeRenTrack track) => track.ToTrack().ToIxmeRenTrack();

    private static string FileTitle(string path) => Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));

    private static string Seconds(double seconds) => seconds > 0 ? TimeConverter.GetTimeFromS(seconds) : null;

    private static IxmeRenTrack ToIxmeRenTrack(CsvTrack track) => new()
    {
        Title = track.Title,
        Artist = track.Artist,
        Album = track.Album,
        Duration = track.Duration,
        Genre = track.Genre,
        Year = track.Year,
        ISRC = track.Isrc ?? string.Empty,
        Url = track.Url ?? string.Empty,
        IsExplicit = track.IsExplicit
    };

    private static IxmeRenPlayList ToIxmeRenPlaylist(string path, XmlPlaylist playlist) =>
        Playlist(path, playlist.Name, (playlist.Items ?? new List<ITunesTrack>()).Select(x => NewTrack(x.Name, x.Artist, x.Album,
            string.IsNullOrEmpty(x.PlayingTime) ? null : TimeConverter.GetTimeFromMs(x.PlayingTime), x.Location, x.TrackId)));
}
