/*
 * Describes the Apple layout for format matching. Of its four columns, only Track Description is
 * required. It also builds the Apple parser and writer over the lines the factory stored.
 */
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats;

public class AppleFormat : CsvFormat
{
    public override IEnumerable<CsvColumn> Columns
    {
        get
        {
            return new List<CsvColumn>
            {
                new(AppleColumns.CountryColumnNames, false),
                new(AppleColumns.MediaTypeColumnNames, false),
                new(AppleColumns.TrackIdColumnNames, false),
                new(AppleColumns.TrackDescrColumnNames, true),
            };
        }
    }

    /// <summary>
    /// Each read creates a new parser, so DataFromFile must already hold the file.
    /// </summary>
    public override IParser Parser => new AppleParser(DataFromFile);
    public override IWriter Writer => new AppleWriter(DataFromFile);
}
