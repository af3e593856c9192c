/*
 * Describes the DjayPro layout. Title, artist, album and time are required, and BPM, key and URL
 * may be absent. Parser and Writer wrap whatever DataFromFile holds at the moment they are read.
 */
using System.Collections.Generic;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats;

public class DjayProFormat : CsvFormat
{
    public override IEnumerable<CsvColumn> Columns
    {
        get
        {
            return new List<CsvColumn>
            {
                new(DjayProColumns.TitleColumnNames, true),
                new(DjayProColumns.ArtistColumnNames, true),
                new(DjayProColumns.AlbumColumnNames, true),
                new(DjayProColumns.TimeColumnNames, true),
                new(DjayProColumns.BpmColumnNames, false),
                new(DjayProColumns.KeyColumnNames, false),
                new(DjayProColumns.UrlColumnNames, false),
            };
        }
    }

    /// <summary>
    /// Each read builds a fresh parser, so if a later file is stored on the same instance, the next
    /// parser sees that file instead.
    /// </summary>
    public override IParser Parser => new DjayProParser(DataFromFile);
    public override IWriter Writer => new DjayProWriter(DataFromFile);
}
