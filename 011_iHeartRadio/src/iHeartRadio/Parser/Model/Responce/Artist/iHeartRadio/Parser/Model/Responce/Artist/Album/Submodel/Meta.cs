/*
 * Has no members, so any fields of the meta object are dropped.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist.iHeartRadio.Parser.Model.Responce.Artist.Album.Submodel
{
    public class Meta
    {
    }
}
