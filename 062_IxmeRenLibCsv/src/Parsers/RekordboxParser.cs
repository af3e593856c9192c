/*
 * Maps Rekordbox rows to TrackModel, reading the lines through RekordboxReader instead of the
 * default CsvReader. It carries genre, BPM and the file's own index column.
 */
using System.Collections.Generic;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Readers;

namespace IxmeRen.Lib.Csv.Parsers;
public class RekordboxParser : ParserBase
{
    public RekordboxParser(IEnumerable<string> dataFromFile) : base(
        dataFromFile,
        new RekordboxReader()
    )
    { }

    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        return new TrackModel
        {
            Title = row.SelectColumnName(RekordboxColumns.TitleColumnNames),
            Artist = row.SelectColumnName(RekordboxColumns.ArtistColumnNames),
            Album = row.SelectColumnName(RekordboxColumns.AlbumColumnNames),
            Duration = row.SelectColumnName(RekordboxColumns.DurationColumnNames),
            Genre = row.SelectColumnName(RekordboxColumns.GenreColumnNames),
            Bpm = row.SelectColumnName(RekordboxColumns.BpmColumnNames),
            Index = int.TryParse(row.SelectColumnName(RekordboxColumns.IndexColumnNames), out int res) ? res : 0
        };
    }
}
