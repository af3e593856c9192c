/*
 * Appends one comma-separated line per track with as many fields as the first source line has
 * header columns; every field is written empty, whatever the column name.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class JioSaavnWriter : WriterBase
{
    public JioSaavnWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        // A null source ends the call without touching the file.
        if (DataFromFile == null)
        {
            return;
        }

        // First throws on an empty source; each header field is trimmed after the comma split.
        var headerColumns =
            DataFromFile.First().Split(',').Select(s => s.Trim())
                .ToList();
        foreach (var track in tracks)
        {
            // All seven branches give string.Empty, so a header 'Id, Title, Url' makes each track
            // write ',,'.
            var headerColumnsContent = headerColumns.Select(column =>
                Constants.JioSaavnColumns.IdColumnNames.Contains(column)
                    ? string.Empty
                    : Constants.JioSaavnColumns.TitleColumnNames.Contains(column)
                        ? string.Empty
                        : Constants.JioSaavnColumns.ArtistColumnNames.Contains(column)
                            ? string.Empty
                            : Constants.JioSaavnColumns.AlbumColumnNames.Contains(column)
                                ? string.Empty
                                : Constants.JioSaavnColumns.DurationColumnNames.Contains(column)
                                    ? string.Empty
                                    : Constants.JioSaavnColumns.UrlColumnNames.Contains(column)
                                        ? string.Empty
                                        : string.Empty);


            stringBuilder.AppendLine(string.Join(",", headerColumnsContent));
        }

        // An empty track list still appends, passing an empty string.
        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
