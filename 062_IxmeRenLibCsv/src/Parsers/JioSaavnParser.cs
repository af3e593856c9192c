/*
 * Maps each JioSaavn row to a TrackModel. It converts the duration column with
 * TimeConverter.GetTimeFromS and attaches a JioSaavn source link, built from the id column, to
 * every row.
 */
using System.Collections.Generic;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.Models;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Helpers;

namespace IxmeRen.Lib.Csv.Parsers;
public class JioSaavnParser : ParserBase
{
    /// <summary>
    /// Uses the default CsvReader, and the lines are passed on unchanged.
    /// </summary>
    public JioSaavnParser(IEnumerable<string> dataFromFile) : base(dataFromFile) { }

    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        return new TrackModel
        {
            Title = row.SelectColumnName(JioSaavnColumns.TitleColumnNames),
            Artist = row.SelectColumnName(JioSaavnColumns.ArtistColumnNames),
            Album = row.SelectColumnName(JioSaavnColumns.AlbumColumnNames),
            Duration = TimeConverter.GetTimeFromS(row.SelectColumnName(JioSaavnColumns.DurationColumnNames)),
            SourceServiceTrack = new SourceServiceTrackInfo(DataSource.JioSaavn, row.SelectColumnName(JioSaavnColumns.IdColumnNames)),
        };
    }

}
