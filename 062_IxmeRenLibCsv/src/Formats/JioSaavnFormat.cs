/*
 * Describes the JioSaavn layout: id, title, album and artist are required, while duration and URL
 * are optional. JioSaavnParser later turns the id into a source-service link and converts the
 * duration value.
 */
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats;

public class JioSaavnFormat : CsvFormat
{
    public override IEnumerable<CsvColumn> Columns
    {
        get
        {
            return new List<CsvColumn>
            {
                new(JioSaavnColumns.IdColumnNames, true),
                new(JioSaavnColumns.TitleColumnNames, true),
                new(JioSaavnColumns.AlbumColumnNames, true),
                new(JioSaavnColumns.ArtistColumnNames, true),
                new(JioSaavnColumns.DurationColumnNames, false),
                new(JioSaavnColumns.UrlColumnNames, false),
            };
        }
    }

    /// <summary>
    /// A fresh parser is built on each read, over whatever DataFromFile holds at that moment.
    /// </summary>
    public override IParser Parser => new JioSaavnParser(DataFromFile);
    public override IWriter Writer => new JioSaavnWriter(DataFromFile);
}
