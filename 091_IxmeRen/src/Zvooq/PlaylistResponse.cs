/*
 * Holds a list of playlist records, plus a small image class with lowercase property names.
 */
namespace Zvooq
{
    public class PlaylistResponse : ZvooqResponse
    {
        public PlaylistInfo[] Playlists { get; set; }
    }

    public class Image
    {
        public string src { get; set; }
        public string palette { get; set; }
        public string paletteBottom { get; set; }
    }
}
