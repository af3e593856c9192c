/*
 * Groups of accepted header names for the detailed track CSV, one array per field, some holding
 * several aliases and a double-quoted variant. IxmeRenDetailColumnsNames collects seven of the
 * groups in a fixed order: title, album, duration, artist, explicit, genre and year. The ISRC,
 * playlist title, origin service and source id groups are left out of that aggregate, so code that
 * walks it never sees those headers.
 */
namespace IxmeRen.Lib.Csv.Constants
{
    /// <summary>
    /// Genre also matches a column headed Type, and origin service matches either Source service or
    /// Service.
    /// </summary>
    public class IxmeRenDetailColumns
    {
        // title
        public static readonly string[] TitleColumnNames = { "Track", "Track name", "Title", "Song", "\"Track Name\""};
        
        // album
        public static readonly string[] AlbumColumnNames = { "Album Name", "Album", "\"Album Name\""};
        
        // duration
        public static readonly string[] DurationColumnNames = { "Duration" };
        
        // artist
        public static readonly string[] ArtistColumnNames = { "Artist", "Artist name", "Artist Name(s)", "\"Artist Name(s)\"" };
        
        // explicit
        public static readonly string[] ExplicitColumnNames = { "Explicit" };
        
        // Genre
        public static readonly string[] GenreColumnNames = { "Genre", "Type" };

        // Year
        public static readonly string[] YearColumnNames = { "Year" }; 
        
        // ISRC
        public static readonly string[] IsrcColumnNames = { "ISRC" };
        
        // playlistTitle
        public static readonly string[] PlaylistTitleColumnNames = { "Playlist title"};
        
        // Origin service
        public static readonly string[] OriginServiceColumnNames = { "Source service", "Service" };
        
        // source id
        public static readonly string[] SourceIdColumnNames = { "Id" };
        
        // all IxmeRenDetailColumns
        public static readonly string[][] IxmeRenDetailColumnsNames =
            { TitleColumnNames, AlbumColumnNames, DurationColumnNames, ArtistColumnNames, ExplicitColumnNames, GenreColumnNames, YearColumnNames };
    }
}
