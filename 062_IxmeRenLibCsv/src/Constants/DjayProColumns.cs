/*
 * Header names for DjayPro exports, one string array per field, each listing the header spellings
 * accepted for that field.
 */
namespace IxmeRen.Lib.Csv.Constants
{
    public class DjayProColumns
    {
        public static readonly string[] TitleColumnNames = { "Title", "\"Title\"" };

        public static readonly string[] ArtistColumnNames = { "Artist", "\"Artist\"" };

        public static readonly string[] AlbumColumnNames = { "Album", "\"Album\"" };

        public static readonly string[] TimeColumnNames = { "Time", "\"Time\"" };

        public static readonly string[] BpmColumnNames = { "BPM", "\"BPM\"" };

        /// <summary>
        /// Key and URL accept only the double-quoted form, while the other fields also accept the
        /// bare name.
        /// </summary>
        public static readonly string[] KeyColumnNames = { "\"Key\"" };

        public static readonly string[] UrlColumnNames = { "\"URL\"" };
    }
}
