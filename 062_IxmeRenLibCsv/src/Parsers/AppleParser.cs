/*
 * Turns one row of this layout into a TrackModel, taking both artist and title from a single
 * description column.
 */
using System;
using System.Linq;
using IxmeRen.Abstractions;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Helpers;
using IxmeRen.Lib.Csv.Models;
using CsvParser = IxmeRen.Lib.Csv.Readers.CsvReader;

namespace IxmeRen.Lib.Csv.Parsers;

internal class AppleParser : ParserBase
{
    public AppleParser(System.Collections.Generic.IEnumerable<string> dataFromFile) : base(dataFromFile)
    {
    }

    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        // Splitting 'Artist - Title' gives Artist then Title; with no ' - ' in the text, Title is
        // null and Artist holds the whole text.
        return new TrackModel
        {
            Title = row.SelectColumnName(AppleColumns.TrackDescrColumnNames).Split(" - ").ElementAtOrDefault(1),
            Artist = row.SelectColumnName(AppleColumns.TrackDescrColumnNames).Split(" - ").ElementAtOrDefault(0),
        };
    }
}
