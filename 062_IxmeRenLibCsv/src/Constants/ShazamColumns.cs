/*
 * Shazam export header names, one single-entry array per field.
 */
namespace IxmeRen.Lib.Csv.Constants
{
    /// <summary>
    /// ShazamColumnNames bundles all six groups in this order: index, tag time, title, artist, URL
    /// and track key, so they can be walked as one array.
    /// </summary>
    public class ShazamColumns
    {
        // Index
        public static readonly string[] IndexColumnNames = { "Index" };

        // TagTime
        public static readonly string[] TagTimeColumnNames = { "TagTime" };

        // Title
        public static readonly string[] TitleColumnNames = { "Title" };

        // Artist
        public static readonly string[] ArtistColumnNames = { "Artist" };

        // URL
        public static readonly string[] URLNames = { "URL" };

        // TrackKey (Shazam)
        public static readonly string[] TrackKeyColumnNames = {"TrackKey"};

        // Shazam Column Names
        public static readonly string[][] ShazamColumnNames =
            {IndexColumnNames, TagTimeColumnNames, TitleColumnNames, ArtistColumnNames, URLNames , TrackKeyColumnNames};
    }
}
