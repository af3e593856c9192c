using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions.FileTypes;
using IxmeRen.Abstractions.FileUtils;
using IxmeRen.Abstractions.FileUtils.Enum;
using IxmeRen.Abstractions.FileUtils.FileCreators;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Factories;
using IxmeRen.Lib.Csv.Writers;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Services.Settings;
using CsvTrack = IxmeRen.Lib.Csv.Models.TrackModel;
using JsonTrack = IxmeRen.Lib.Json.TrackModels.TrackModel;

namespace IxmeRen.ViewModels.Services.CommandBuilders;

/// <summary>
/// A file format that a playlist can be written in, as the file sections read it back: CSV in the program's
/// layout (through the CSV part's writer), M3U and M3U8, TXT a track a line in the TXT settings' order, and JSON
/// (through the file creators).
/// </summary>
public abstract class PlaylistFileFormat
{
    private const string CsvHeader = "Title,Artist,Album,Duration,Explicit";

    public static readonly PlaylistFileFormat Csv = new CsvFormat();
    public static readonly PlaylistFileFormat M3U = new M3UFormat("M3U", "m3u");
    public static readonly PlaylistFileFormat M3U8 = new M3UFormat("M3U8", "m3u8");
    public static readonly PlaylistFileFormat Txt = new TxtFormat();
    public static readonly PlaylistFileFormat Json = new JsonFormat();

    public static IReadOnlyList<PlaylistFileFormat> All { get; } = new[] { Csv, Txt, Json, M3U, M3U8 };

    private PlaylistFileFormat(string name, string extension)
    {
        FileType = new IxmeRenFileType(name, extension);
    }

    public IxmeRenFileType FileType { get; }

    public string Name => FileType.Name;

    public string Extension => FileType.Extensions[0];

    /// <summary>
    /// The format of a file section's name ("CSV", "M3U", ...); null for a format that isn't written.
    /// </summary>
    public static PlaylistFileFormat ByName(string name) =>
        All.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Writes the playlist's tracks to the file, replacing it; with keepLayout, a file that is there keeps its
    /// layout (a CSV its columns), or is left as it is where the format's writer can't write that layout.
    /// </summary>
    public abstract Task WriteAsync(string path, string title, IReadOnlyList<IxmeRenTrack> tracks, bool keepLayout = false);

    /// <summary>
    /// Writes text through the file creators: the file is made anew with it.
    /// </summary>
    private static void WriteText<T>(FileCreatorBase<T> creator, string path, T value)
    {
        File.Delete(path);
        var result = creator.ReadOrCreateFileWithInitialValue(path, value);
        if (result.Status != FileStatus.Success)
        {
            throw new IOException($"{path} could not be written ({result.Status}).");
        }
    }

    private static double Seconds(string duration)
    {
        if (string.IsNullOrWhiteSpace(duration))
        {
            return -1;
        }

        var parts = duration.Split(':');
        double seconds = 0;
        foreach (var part in parts)
        {
            if (!double.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                return -1;
            }

            seconds = seconds * 60 + value;
        }

        return seconds;
    }

    private sealed class CsvFormat : PlaylistFileFormat
    {
        public CsvFormat() : base("CSV", "csv")
        {
        }

        public override async Task WriteAsync(string path, string title, IReadOnlyList<IxmeRenTrack> tracks, bool keepLayout)
        {
            var header = keepLayout && File.Exists(path) ? (await File.ReadAllLinesAsync(path)).FirstOrDefault() : null;
            if (header == null)
            {
                await File.WriteAllTextAsync(path, CsvHeader + Environment.NewLine);
            }

            // The CSV part's writer writes the program's columns, separated by commas: a file of other columns would
            // lose them.
            var writer = await new WriterFactory().GetWriter(path, Encoding.UTF8);
            if (writer is not IxmeRenWriter || header != null && !header.Split(',')
                    .All(column => IxmeRenColumns.IxmeRenColumnsNames.Any(names => names.Contains(column.Trim()))))
            {
                throw new NotSupportedException($"The columns of {Path.GetFileName(path)} can't be written.");
            }

            if (header != null)
            {
                await File.WriteAllTextAsync(path, header + Environment.NewLine);
            }

            await writer.WriteInFile(path, tracks.Select(x => new CsvTrack
            {
                Title = x.Title, Artist = x.Artist, Album = x.Album, Duration = x.Duration, IsExplicit = x.IsExplicit,
                Genre = x.Genre, Year = x.Year, Isrc = x.ISRC, Url = x.Url, PlaylistTitle = title
            }).ToList());
        }
    }

    /// <summary>
    /// "#EXTM3U", "#PLAYLIST:title", then a track's "#EXTINF:seconds,Artist - Title" and its location (its
    /// "Artist - Title" where it has none).
    /// </summary>
    private sealed class M3UFormat : PlaylistFileFormat
    {
        public M3UFormat(string name, string extension) : base(name, extension)
        {
        }

        public override Task WriteAsync(string path, string title, IReadOnlyList<IxmeRenTrack> tracks, bool keepLayout)
        {
            var text = new StringBuilder("#EXTM3U").AppendLine().Append("#PLAYLIST:").AppendLine(title);
            foreach (var track in tracks)
            {
                var name = string.IsNullOrWhiteSpace(track.Artist) ? track.Title : $"{track.Artist} - {track.Title}";
                text.Append("#EXTINF:").Append(Math.Round(Seconds(track.Duration)).ToString(CultureInfo.InvariantCulture))
                    .Append(',').AppendLine(name)
                    .AppendLine(string.IsNullOrWhiteSpace(track.Url) ? name : track.Url);
            }

            WriteText(new TxtFileCreator(), path, text.ToString());
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// A track a line, its fields in the TXT settings' order, joined by " - " (empty fields at the end left out).
    /// </summary>
    private sealed class TxtFormat : PlaylistFileFormat
    {
        public TxtFormat() : base("TXT", "txt")
        {
        }

        public override Task WriteAsync(string path, string title, IReadOnlyList<IxmeRenTrack> tracks, bool keepLayout)
        {
            var settings = SettingsViewModel.TxtSettingsTab;
            var order = new[] { settings.FirstTxtFormatItem, settings.SecondTxtFormatItem, settings.ThirdTxtFormatItem };
            var lines = tracks.Select(track =>
            {
                var fields = order.Select(field => field switch
                {
                    "Title" => track.Title,
                    "Artist" => track.Artist,
                    "Album" => track.Album,
                    _ => string.Empty
                }).ToList();
                while (fields.Count > 1 && string.IsNullOrWhiteSpace(fields[^1]))
                {
                    fields.RemoveAt(fields.Count - 1);
                }

                return string.Join(" - ", fields);
            });
            WriteText(new TxtFileCreator(), path, string.Join(Environment.NewLine, lines) + Environment.NewLine);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The JSON part's tracks (title, artist, album), a list that it reads as one playlist.
    /// </summary>
    private sealed class JsonFormat : PlaylistFileFormat
    {
        public JsonFormat() : base("JSON", "json")
        {
        }

        public override Task WriteAsync(string path, string title, IReadOnlyList<IxmeRenTrack> tracks, bool keepLayout)
        {
            WriteText(new JsonFileCreator<List<JsonTrack>>(), path,
                tracks.Select(x => new JsonTrack { Title = x.Title, Artist = x.Artist, Album = x.Album }).ToList());
            return Task.CompletedTask;
        }
    }
}
