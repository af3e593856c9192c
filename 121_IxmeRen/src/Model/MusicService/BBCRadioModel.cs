/*
 * Declares a music service that adds no members to MusicServiceBase.
 */
namespace IxmeRen.Model.MusicService
{
    public class BBCRadioModel : MusicServiceBase
    {


    }
}
