/*
 * Album track reduced to an id, a title and its album position in albumInfo.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist.iHeartRadio.Parser.Model.Responce.Artist.Album.Submodel
{
    public class Track
    {
        public int id { get; set; }
        public string title { get; set; }
        public AlbumInfo albumInfo { get; set; }
    }
}
