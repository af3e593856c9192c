/*
 * Holds one chart row's title, artist and image link, all set once by the constructor. GetAlbum
 * passes formatted text and the raw image URL.
 */
namespace IxmeRen.Lib.BillboardUrl.Models
{
    public class BillboardAlbum
    {
        public BillboardAlbum(string title, string artist, string image)
        {
            Title = title;
            Artist = artist;
            ImageLink = image;
        }
        public string Title { get; }
        public string Artist { get; }
        public string ImageLink { get; }
    }
}
