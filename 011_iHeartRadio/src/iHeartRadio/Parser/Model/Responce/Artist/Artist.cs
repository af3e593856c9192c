/*
 * Basic artist record: name, numeric id and image.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class Artist
    {
        public string name { get; set; }
        public int artistId { get; set; }
        public string image { get; set; }
    }
}
