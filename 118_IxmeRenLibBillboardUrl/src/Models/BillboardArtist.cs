/*
 * Holds an artist name and image link, set once in the constructor. GetArtist builds one per chart
 * row.
 */
namespace IxmeRen.Lib.BillboardUrl.Models
{
    public class BillboardArtist
    {
        public BillboardArtist(string artist, string image)
        {
            Artist = artist;
            ImageLink = image;
        }
        public string Artist { get; }
        public string ImageLink { get; }
    }
}
