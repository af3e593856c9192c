/*
 * Maps one row of a detailed IxmeRen file to a TrackModel, reading its text columns and the
 * explicit flag through ParserBase helpers. A source link is attached only when both the
 * origin-service cell and the source-id cell are non-empty and the id is not a spreadsheet error
 * marker.
 */
using System;
using System.Collections.Generic;
using IxmeRen.Abstractions.Extensions;
using IxmeRen.Abstractions.Models;
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Helpers;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Shared.SharedAbstractions.Enums;

namespace IxmeRen.Lib.Csv.Parsers;
/// <summary>
/// Parses the detailed IxmeRen export, which can carry a service name and id so a track can be
/// linked back to its origin service.
/// </summary>
public class IxmeRenDetailParser : ParserBase
{
    public IxmeRenDetailParser(IEnumerable<string> dataFromFile) : base(dataFromFile) { }

    protected override TrackModel ParseRow(System.Data.DataRow row)
    {
        var originService = row.SelectColumnName(IxmeRenDetailColumns.OriginServiceColumnNames);
        var sourceId = row.SelectColumnName(IxmeRenDetailColumns.SourceIdColumnNames);
        var track = new TrackModel
        {
            Title = row.SelectColumnName(IxmeRenDetailColumns.TitleColumnNames),
            Artist = row.SelectColumnName(IxmeRenDetailColumns.ArtistColumnNames),
            Album = row.SelectColumnName(IxmeRenDetailColumns.AlbumColumnNames),
            Duration = row.SelectColumnName(IxmeRenDetailColumns.DurationColumnNames),
            IsExplicit = TryGetIsExplicitValue(IxmeRenDetailColumns.ExplicitColumnNames, row),
            Genre = row.SelectColumnName(IxmeRenDetailColumns.GenreColumnNames),
            Year = row.SelectColumnName(IxmeRenDetailColumns.YearColumnNames),
            Isrc = row.SelectColumnName(IxmeRenDetailColumns.IsrcColumnNames),
            PlaylistTitle = row.SelectColumnName(IxmeRenDetailColumns.PlaylistTitleColumnNames)
        };

        // For example, a source id of "#N/A" leaves SourceServiceTrack null even when the origin
        // service is filled in.
        if (string.IsNullOrEmpty(originService) || string.IsNullOrEmpty(sourceId) || !SourceIdValidator.IsValid(sourceId))
            return track;

        // Enum.Parse is case-sensitive and throws for origin-service text that is neither a
        // DataSource member name nor a number. Nothing in ParserBase catches that exception, so
        // one such cell ends the whole ParseFile call.
        var dataSource = System.Enum.Parse<DataSource>(originService);

        track.SourceServiceTrack = new SourceServiceTrackInfo(dataSource, sourceId);

        return track;
    }
}
