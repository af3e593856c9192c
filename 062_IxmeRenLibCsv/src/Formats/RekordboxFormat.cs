/*
 * Describes the Rekordbox layout: title, artist, album and duration are required, while genre, BPM
 * and index are optional. Its parser reads lines through RekordboxReader rather than the default
 * CsvReader.
 */
using IxmeRen.Lib.Csv.Constants;
using IxmeRen.Lib.Csv.Interfaces;
using IxmeRen.Lib.Csv.Models;
using IxmeRen.Lib.Csv.Parsers;
using IxmeRen.Lib.Csv.Writers;

namespace IxmeRen.Lib.Csv.Formats
{
    public class RekordboxFormat : CsvFormat
    {
        public override IEnumerable<CsvColumn> Columns
        {
            get
            {
                return new List<CsvColumn>
                {
                    new(RekordboxColumns.TitleColumnNames, true),
                    new(RekordboxColumns.ArtistColumnNames, true),
                    new(RekordboxColumns.AlbumColumnNames, true),
                    new(RekordboxColumns.DurationColumnNames, true),
                    new(RekordboxColumns.GenreColumnNames, false),
                    new(RekordboxColumns.BpmColumnNames, false),
                    new(RekordboxColumns.IndexColumnNames, false)
                };
            }
        }

        /// <summary>
        /// Like the other formats, both properties wrap DataFromFile as it stands when they are
        /// read, so the factory must store the file's lines first.
        /// </summary>
        public override IParser Parser => new RekordboxParser(DataFromFile);
        public override IWriter Writer => new RekordboxWriter(DataFromFile);

    }
}
