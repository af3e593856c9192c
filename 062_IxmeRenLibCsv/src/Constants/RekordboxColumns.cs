/*
 * Rekordbox header names, one group per field, each with a single spelling and no double-quoted
 * variant.
 */
namespace IxmeRen.Lib.Csv.Constants
{
    /// <summary>
    /// Duration matches the Time header and the index matches the header "#"; unlike the Shazam
    /// groups, these are not collected into an aggregate array.
    /// </summary>
    public class RekordboxColumns
    {
        // Title
        public static readonly string[] TitleColumnNames = { "Track Title" };
        
        // Artist
        public static readonly string[] ArtistColumnNames = { "Artist" };

        // Album
        public static readonly string[] AlbumColumnNames = { "Album" };
        
        // Time
        public static readonly string[] DurationColumnNames = { "Time" };
        
        // Genre
        public static readonly string[] GenreColumnNames = { "Genre" };

        // BpmColumnNames
        public static readonly string[] BpmColumnNames = { "BPM" };
        // Index 
        public static readonly string[] IndexColumnNames = { "#" };
    }
}
