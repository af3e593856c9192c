/*
 * CSS selectors for playlist markup, with the same string values as the album selectors.
 */
namespace IxmeRen.Lib.Gaana.Constants.Selectors
{
    public class PlaylistSelectors
    {
        public const string Playlists = "div.content > div.lastend-container > ul";

        public const string PlaylistTracks = "span[data-type=\"playSong\"]";

        public const string PlatlistAjax = "span._na";
    }
}
