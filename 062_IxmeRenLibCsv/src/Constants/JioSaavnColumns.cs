/*
 * JioSaavn header names, with each field listed both bare and wrapped in double quotes.
 */
namespace IxmeRen.Lib.Csv.Constants
{
    public static class JioSaavnColumns
    {
        /// <summary>
        /// Keeping both spellings in one group lets a comparison against the group succeed for
        /// either form of the header.
        /// </summary>
        public static readonly string[] IdColumnNames = { "|__id", "\"|__id\"" };

        public static readonly string[] TitleColumnNames = { "|__title", "\"|__title\"" };

        public static readonly string[] ArtistColumnNames = { "|__artist", "\"|__artist\"" };

        public static readonly string[] AlbumColumnNames = { "|__album", "\"|__album\"" };

        public static readonly string[] DurationColumnNames = { "|__duration", "\"|__duration\"" };

        public static readonly string[] UrlColumnNames = { "|__perma_url", "\"|__perma_url\"" };
    }
}
