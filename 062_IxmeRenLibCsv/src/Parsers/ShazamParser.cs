using System.Collections.Generic;
using System.Linq;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Helpers;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Parsers;

/// <summary>
/// Parses Shazam library and chart exports. Only title and artist are taken from them.
/// </summary>
internal class ShazamParser : ParserBase
{
    public ShazamParser(IEnumerable<string> dataFromFile) : base(dataFromFile) { }

    /// <summary>
    /// The file must have at least two lines, because the second line is inspected.
    /// ShazamFormat.IsMatches throws on shorter files before a parser is made.
    /// </summary>
    protected override List<string> PrepareDataFromFile(List<string> dataFromFile)
    {
        // header start from second line due to Shazam has special records at 1st:
        //Shazam Library - GDPR Export XXX - file was created for XXX
        //Artist,Title,Tag Time,URL, TrackKey
        //XXX,YYY,ZZZ,https://shz.am/A,A

        //Shazam library (2024)
        //Title,Artist,Tag time(UTC),URL,Track key
        //MOBBING,LIL DARK5,11.03.2024 21:14,https://shz.am/tXXX,tXX
        return dataFromFile.Skip(ShazamCsvHelper.IsShazamCharts(dataFromFile[1])
            ? 2
            : 1).ToList();
    }

    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        return new TrackModel
        {
            Title = row.SelectColumnName(ShazamColumns.TitleColumnNames),
            Artist = row.SelectColumnName(ShazamColumns.ArtistColumnNames)
        };
    }
}
