/*
 * Supplies the column list that the factories test files against, and the parser and writer for
 * the detailed IxmeRen layout. Title, artist and ISRC are required, and the other seven columns
 * are optional. WriterFactory tries this format before the basic one, so files carrying the ISRC
 * column end up here.
 */
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats;

/// <summary>
/// Detailed IxmeRen layout. ISRC is required here, which separates it from the basic layout. The
/// origin-service and source-id columns are optional.
/// </summary>
public class IxmeRenDetailFormat : CsvFormat
{
    public override IEnumerable<CsvColumn> Columns
    {
        get
        {
            
            // The playlist-title names that IxmeRenDetailParser reads are not in this list.
            return new List<CsvColumn>
            {
                new(IxmeRenDetailColumns.TitleColumnNames, true),
                new(IxmeRenDetailColumns.AlbumColumnNames, false),
                new(IxmeRenDetailColumns.ArtistColumnNames, true),
                new(IxmeRenDetailColumns.DurationColumnNames, false),
                new(IxmeRenDetailColumns.ExplicitColumnNames, false),
                new(IxmeRenDetailColumns.GenreColumnNames, false),
                new(IxmeRenDetailColumns.YearColumnNames, false),
                new(IxmeRenDetailColumns.IsrcColumnNames, true),
                new(IxmeRenDetailColumns.OriginServiceColumnNames, false),
                new(IxmeRenDetailColumns.SourceIdColumnNames, false)
            };
        }
    }    

    /// <summary>
    /// Built from DataFromFile at read time, and the factory sets that property first.
    /// </summary>
    public override IParser Parser => new IxmeRenDetailParser(DataFromFile);
    public override IWriter Writer => new IxmeRenDetailWriter(DataFromFile);
}
