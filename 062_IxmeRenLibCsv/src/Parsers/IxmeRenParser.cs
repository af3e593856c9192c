/*
 * Builds one TrackModel per row from six columns, and the rest of the parse flow comes from
 * ParserBase.
 */
using System.Collections.Generic;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Models;

namespace IxmeRen.Lib.Csv.Parsers;

/// <summary>
/// Parses the basic IxmeRen export. It has no source-service link, genre, year or ISRC.
/// </summary>
internal class IxmeRenParser : ParserBase
{
    /// <summary>
    /// Uses the default CsvReader and leaves the lines unprepared.
    /// </summary>
    public IxmeRenParser(IEnumerable<string> dataFromFile) : base(dataFromFile) { }


    /// <summary>
    /// The explicit flag is true only for "true" in any casing. Values such as "1" or "yes" fail
    /// bool.TryParse and give false.
    /// </summary>
    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        return new TrackModel
        {
            Title = row.SelectColumnName(IxmeRenColumns.TitleColumnNames),
            Artist = row.SelectColumnName(IxmeRenColumns.ArtistColumnNames),
            Album = row.SelectColumnName(IxmeRenColumns.AlbumColumnNames),
            Duration = row.SelectColumnName(IxmeRenColumns.DurationColumnNames),
            PlaylistTitle = row.SelectColumnName(IxmeRenColumns.PlaylistTitleColumnNames),
            IsExplicit = TryGetIsExplicitValue(IxmeRenColumns.ExplicitColumnNames, row)
        };
    }
}
