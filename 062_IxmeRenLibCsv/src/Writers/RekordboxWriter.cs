/*
 * Appends one tab-separated line per track, matching header names from the first source line
 * against the column lists to fill title, artist, album, duration, genre, BPM and index, and
 * leaving other columns empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class RekordboxWriter : WriterBase
{
    public RekordboxWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        if (DataFromFile == null)
        {
            // With no source lines there is no header, so the method returns without writing.
            return;
        }

        // Tabs split the header here and also join the output below, so both use the same
        // delimiter.
        var headerColumns =
            DataFromFile.First().Split('\t').Select(s => s.Trim())
                .ToList();
        foreach (var track in tracks)
        {
            // Index is written through ToString; for example, a header 'Title, BPM, Notes' gives
            // 'X', '128' and an empty field, joined by tabs, for title X and BPM 128.
            var headerColumnsContent = headerColumns.Select(column =>
                RekordboxColumns.TitleColumnNames.Contains(column)
                    ? track.Title
                    : RekordboxColumns.ArtistColumnNames.Contains(column)
                        ? track.Artist
                        : RekordboxColumns.AlbumColumnNames.Contains(column)
                            ? track.Album
                            : RekordboxColumns.DurationColumnNames.Contains(column)
                                ? track.Duration
                                : RekordboxColumns.GenreColumnNames.Contains(column)
                                    ? track.Genre
                                    : RekordboxColumns.BpmColumnNames.Contains(column)
                                        ? track.Bpm
                                        : RekordboxColumns.IndexColumnNames.Contains(column)
                                            ? track.Index.ToString()
                                            : string.Empty);


            stringBuilder.AppendLine(string.Join('\t', headerColumnsContent));
        }

        // The whole batch is appended in one call after every line is built.
        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
