/*
 * Appends one comma-separated line per track to a file, using the first source line as the header
 * that sets how many fields each line has.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class AppleWriter : WriterBase
{
    public AppleWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        // With no source lines nothing is written, not even an empty append.
        if (DataFromFile == null)
        {
            return;
        }

        // Header fields are split on commas and trimmed, so 'Track, Country' gives two columns.
        var headerColumns =
            DataFromFile.First().Split(',').Select(s => s.Trim())
                .ToList();
        foreach (var track in tracks)
        {
            // Every branch yields an empty string, so a three-column header writes ',,' for each
            // track.
            var headerColumnsContent = headerColumns.Select(column =>
                AppleColumns.CountryColumnNames.Contains(column)
                    ? string.Empty
                    : AppleColumns.MediaTypeColumnNames.Contains(column)
                        ? string.Empty
                        : AppleColumns.TrackIdColumnNames.Contains(column)
                            ? string.Empty
                            : AppleColumns.MediaTypeColumnNames.Contains(column)
                                ? string.Empty
                                : string.Empty);


            stringBuilder.AppendLine(string.Join(",", headerColumnsContent));
        }

        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
