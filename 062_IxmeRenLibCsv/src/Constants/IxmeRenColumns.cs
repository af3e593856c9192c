namespace IxmeRen.Lib.Csv.Constants
{
    /// <summary>
    /// Each array lists alternative header spellings for one field, so several exporters' headers
    /// map to the same field.
    /// </summary>
    public class IxmeRenColumns
    {
        // MusCon has 2 types of format in CSV detail,because it's another widely used format we need to cover it as well
        
        // title
        public static readonly string[] TitleColumnNames = { "Track", "Track name", "Title", "Song", "\"Track Name\"", "\"title\"", "Name","" };
        
        // album
        public static readonly string[] AlbumColumnNames = { "Album Name", "Album", "Album Title", "\"Album Name\""};
        
        // duration
        public static readonly string[] DurationColumnNames = { "Duration", "Length" };
        
        // playlistTitle
        public static readonly string[] PlaylistTitleColumnNames = { "Playlist title" };
        
        // artist
        public static readonly string[] ArtistColumnNames = { "Artist", "Artist name", "Audio Track Artist", "Artist Name(s)", "\"Artist Name(s)\"", "\"audio track artist\"", "Artist(s) Name"};
        
        //explicit
        public static readonly string[] ExplicitColumnNames = { "Explicit" };
        
        // all IxmeRen columns
        public static readonly string[][] IxmeRenColumnsNames =
            {TitleColumnNames, AlbumColumnNames, DurationColumnNames, ArtistColumnNames, ExplicitColumnNames};
    }
}
