/*
 * Has no members, so any fields of the links object are dropped when it is bound.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist.iHeartRadio.Parser.Model.Responce.Artist.Album.Submodel
{
    public class Links
    {
    }
}
