using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats;

/// <summary>
/// Basic IxmeRen layout, needing only title and artist. A detailed export may also match these
/// columns, so the format list order decides which one wins.
/// </summary>
public class IxmeRenFormat : CsvFormat
{
    public override IEnumerable<CsvColumn> Columns
    {
        get
        {
            return new List<CsvColumn>
            {
                new(IxmeRenColumns.TitleColumnNames, true),
                new(IxmeRenColumns.AlbumColumnNames, false),
                new(IxmeRenColumns.ArtistColumnNames, true),
                new(IxmeRenColumns.DurationColumnNames, false),
                new(IxmeRenColumns.ExplicitColumnNames, false),
            };
        }
    }

    /// <summary>
    /// DataFromFile must be assigned before the parser is taken.
    /// </summary>
    public override IParser Parser => new IxmeRenParser(DataFromFile);
    public override IWriter Writer => new IxmeRenWriter(DataFromFile);
}
