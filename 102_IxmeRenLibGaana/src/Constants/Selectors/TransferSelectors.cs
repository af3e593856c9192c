/*
 * CSS selectors for album-list artwork spans, song-list entries and item spans in page markup.
 */
namespace IxmeRen.Lib.Gaana.Constants.Selectors
{
    public class TransferSelectors
    {
        public const string Track = "div.albumlist ul.artworkload > span";

        public const string TrackList = "div[class='songlist-type2'] > ul";

        public const string TrackJson = "div.item > span";
    }
}
