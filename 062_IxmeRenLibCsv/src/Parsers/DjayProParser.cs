/*
 * Builds a TrackModel from one table row, reading title, artist, album, time and BPM, each through
 * SelectColumnName with that field's list of accepted names.
 */
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Helpers;
using IxmeRen.Lib.Csv.Models;
using CsvParser = IxmeRen.Lib.Csv.Readers.CsvReader;

namespace IxmeRen.Lib.Csv.Parsers;

public class DjayProParser : ParserBase
{
    public DjayProParser(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        // The time column fills Duration; no other TrackModel field is set here.
        return new TrackModel
        {
            Title = row.SelectColumnName(DjayProColumns.TitleColumnNames),
            Artist = row.SelectColumnName(DjayProColumns.ArtistColumnNames),
            Album = row.SelectColumnName(DjayProColumns.AlbumColumnNames),
            Duration = row.SelectColumnName(DjayProColumns.TimeColumnNames),
            Bpm = row.SelectColumnName(DjayProColumns.BpmColumnNames),
        };
    }
}
