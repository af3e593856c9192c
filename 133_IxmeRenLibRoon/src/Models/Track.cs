/*
 * Holds the artist, title, album and path read from one spreadsheet row.
 */
namespace IxmeRen.Lib.Roon.Models
{
    public class Track
    {
        public string? Artist { get; set; }

        public string? Title { get; set; }

        public string? AlbumName { get; set; }

        public string? Path { get; set; }
    }
}
