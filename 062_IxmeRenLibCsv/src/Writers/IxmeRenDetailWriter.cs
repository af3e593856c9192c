/*
 * Appends one comma-separated line per track, placing title, artist, album, duration, explicit
 * flag, genre and year under the header columns whose names match, in the order the first source
 * line lists them.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using IxmeRen.Abstractions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Writers;

public class IxmeRenDetailWriter : WriterBase
{
    public IxmeRenDetailWriter(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    public override async Task WriteInFile(string pathToFile,
        System.Collections.Generic.List<TrackModel> tracks)
    {
        var stringBuilder = new StringBuilder();
        // Without source lines the method returns and the file is left untouched.
        if (DataFromFile == null)
        {
            return;
        }

        // The header comes from the first source line split on commas, with each field trimmed so
        // names with spaces around them still match the lists.
        var headerColumns =
            DataFromFile.First().Split(',').Select(s => s.Trim())
                .ToList();
        foreach (var track in tracks)
        {
            // Order of checks decides the value when a name is in several lists.
            var headerColumnsContent = headerColumns.Select(column =>
                IxmeRenDetailColumns.TitleColumnNames.Contains(column)
                    ? track.Title
                    : IxmeRenDetailColumns.ArtistColumnNames.Contains(column)
                        ? track.Artist
                        : IxmeRenDetailColumns.AlbumColumnNames.Contains(column)
                            ? track.Album
                            : IxmeRenDetailColumns.DurationColumnNames.Contains(column)
                                ? track.Duration
                                : IxmeRenDetailColumns.ExplicitColumnNames.Contains(column)
                                    ? track.IsExplicit.ToString()
                                    : IxmeRenDetailColumns.GenreColumnNames.Contains(column)
                                        ? track.Genre
                                        : IxmeRenDetailColumns.YearColumnNames.Contains(column)
                                            ? track.Year
                                            : string.Empty);


            // A header name found in none of the lists gives an empty field; for example,
            // 'Title,Label' writes 'Song,' for a track titled Song.
            stringBuilder.AppendLine(string.Join(",", headerColumnsContent));
        }

        // Every line is sent in one append after the loop, so nothing is written if building a
        // line throws.
        await DataReadWriter.AppendAsync(pathToFile, stringBuilder.ToString());
    }
}
