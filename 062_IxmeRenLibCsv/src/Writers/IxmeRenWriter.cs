/*
 * Appends one comma-separated line per track, placing title, artist, album, duration and explicit
 * flag under matching header names from the first source line and leaving other columns empty.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class IxmeRenWriter : WriterBase
{
    public IxmeRenWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        if (DataFromFile == null)
        {
            return;
        }

        // Without ToList this split query runs again for each track, reading the first source line
        // anew every time.
        var headerColumns =
            DataFromFile.First().Split(',').Select(s => s.Trim());
        foreach (var track in tracks)
        {
            // Checks run top to bottom, so a name found in both the title and artist lists gets
            // the title.
            var headerColumnsContent = headerColumns.Select(column =>
                IxmeRenColumns.TitleColumnNames.Contains(column)
                    ? track.Title
                    : IxmeRenColumns.ArtistColumnNames.Contains(column)
                        ? track.Artist
                        : IxmeRenColumns.AlbumColumnNames.Contains(column)
                            ? track.Album
                            : IxmeRenColumns.DurationColumnNames.Contains(column)
                                ? track.Duration
                                : IxmeRenColumns.ExplicitColumnNames.Contains(column)
                                    ? track.IsExplicit.ToString()
                                    : string.Empty);


            stringBuilder.AppendLine(string.Join(",", headerColumnsContent));
        }

        // All lines are appended in one call once every line is built.
        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
