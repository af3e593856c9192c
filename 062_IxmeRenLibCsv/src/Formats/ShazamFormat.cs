using System.Linq;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Exceptions;
using IxmeRen.Lib.Csv.Helpers;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats;

/// <summary>
/// Shazam exports start with a preamble before the CSV header, so matching skips it.
/// </summary>
public class ShazamFormat : CsvFormat
{
    public const string ShazamHeader = "Shazam Library";

    public override IEnumerable<CsvColumn> Columns
    {
        get
        {
            return new List<CsvColumn>
            {
                new(ShazamColumns.IndexColumnNames, false),
                new(ShazamColumns.ArtistColumnNames, true),
                new(ShazamColumns.TitleColumnNames, true),
                new(ShazamColumns.TagTimeColumnNames, false),
                new(ShazamColumns.URLNames, false),
                new(ShazamColumns.TrackKeyColumnNames, false)
            };
        }
    }

    public override IParser Parser => new ShazamParser(DataFromFile);
    public override IWriter Writer => new ShazamWriter(DataFromFile);

    /// <summary>
    /// A file of fewer than two lines isn't a Shazam export, so the format search goes on.
    /// </summary>
    public override bool IsMatches(IEnumerable<string> stringsFromFile)
    {
        var stringList = stringsFromFile.ToList();

        if (stringList == null || stringList.Count < 2)
        {
            return false;
        }

        //header does have some exceptions, we need to ignore those first lines. it it contains needed - then we match the columns from 2nd line
        //Shazam library (2024)
        // Title,Artist,Tag time (UTC),URL,Track key
        //TITLE,ARTIST,11.03.2024 21:14,https://shz.am/tXXX,t373734722

        if (ShazamCsvHelper.IsShazamCharts(stringList[1]))
        {
            return base.IsMatches(stringList.Skip(2));
        }
        
        // A library export must start with "Shazam Library" (case-insensitive), and its header is on
        // the second line.
        return stringList.First().Contains(ShazamHeader, StringComparison.OrdinalIgnoreCase) && base.IsMatches(stringList.Skip(1));
        
    }
}
