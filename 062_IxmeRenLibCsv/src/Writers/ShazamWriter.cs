/*
 * Appends one comma-separated line per track, but only when the first field of the first source
 * line contains the library marker text. Artist and title go under the matching header columns,
 * and every other column is written empty.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class ShazamWriter : WriterBase
{
    public ShazamWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        // A null source returns before the header check.
        if (DataFromFile == null)
        {
            return;
        }

        // First throws on an empty source; fields are trimmed after splitting on commas.
        var headerColumns =
            DataFromFile.First().Split(',').Select(s => s.Trim())
                .ToList();

        // The check is case-insensitive and looks only at the first comma-separated field of the
        // first line.
        if (!headerColumns.First().Contains("Shazam Library", StringComparison.OrdinalIgnoreCase))
        {
            // A header that fails the check returns without an exception and nothing is appended.
            return;
        }

        foreach (var track in tracks)
        {
            // Only artist and title produce values; columns Index, Artist, Title in that order
            // give ',Y,X' for artist Y and title X.
            var headerColumnsContent = headerColumns.Select(column =>
                ShazamColumns.IndexColumnNames.Contains(column)
                    ? string.Empty
                    : ShazamColumns.ArtistColumnNames.Contains(column)
                        ? track.Artist
                        : ShazamColumns.TitleColumnNames.Contains(column)
                            ? track.Title
                            : ShazamColumns.TagTimeColumnNames.Contains(column)
                                ? string.Empty
                                : ShazamColumns.URLNames.Contains(column)
                                    ? string.Empty
                                    : ShazamColumns.TrackKeyColumnNames.Contains(column)
                                        ? string.Empty
                                        : string.Empty);


            stringBuilder.AppendLine(string.Join(",", headerColumnsContent));
        }

        // All lines are appended at once after the loop.
        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
