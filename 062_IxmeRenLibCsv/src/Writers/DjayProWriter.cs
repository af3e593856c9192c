/*
 * Appends tracks in this layout as lines whose field order follows the source file's first line,
 * so each field falls under the matching header column.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class DjayProWriter : WriterBase
{
    public DjayProWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    /// <summary>
    /// Appends one line per track in the header's column order; columns other than the title,
    /// artist, album and time stay empty.
    /// </summary>
    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        // A null source ends the call before any file access.
        if (DataFromFile == null)
        {
            return;
        }

        // First throws if the source has no lines; the header is split on commas and trimmed once,
        // then reused for every track.
        var headerColumns =
            DataFromFile.First().Split(',').Select(s => s.Trim())
                .ToList();
        foreach (var track in tracks)
        {
            // For a header 'Title,BPM,Artist' with title X and artist Y the line is 'X,,Y'; BPM
            // stays empty here even though the parser reads it.
            var headerColumnsContent = headerColumns.Select(column =>
                Constants.DjayProColumns.TitleColumnNames.Contains(column)
                    ? track.Title
                    : Constants.DjayProColumns.ArtistColumnNames.Contains(column)
                        ? track.Artist
                        : Constants.DjayProColumns.AlbumColumnNames.Contains(column)
                            ? track.Album
                            : Constants.DjayProColumns.TimeColumnNames.Contains(column)
                                ? track.Duration
                                : string.Empty);


            stringBuilder.AppendLine(string.Join(",", headerColumnsContent));
        }

        // An empty track list still calls AppendAsync, passing an empty string.
        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
