/*
 * Holds one scraped list's title, image link and tracks; AllTracks starts empty.
 */
namespace IxmeRen.Lib.SheetMusicPlus.Model
{
    public class Playlist
    {
        public string Title { get; set; }

        public string ImageLink { get; set; }

        public List<Track> AllTracks { get; set; } = new();
    }
}
