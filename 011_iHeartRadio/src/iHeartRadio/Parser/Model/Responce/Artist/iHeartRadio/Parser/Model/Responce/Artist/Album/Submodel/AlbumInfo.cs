/*
 * Holds the track's position number within its album.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist.iHeartRadio.Parser.Model.Responce.Artist.Album.Submodel
{
    public class AlbumInfo
    {
        public int trackNumber { get; set; }
    }
}
