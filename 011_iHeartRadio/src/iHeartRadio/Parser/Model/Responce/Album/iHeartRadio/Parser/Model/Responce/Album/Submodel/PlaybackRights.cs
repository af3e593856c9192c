/*
 * Single onDemand flag used by the album submodel Track.
 */
namespace iHeartRadio.Parser.Model.Responce.Album.iHeartRadio.Parser.Model.Responce.Album.Submodel
{
    public class PlaybackRights
    {
        public bool onDemand { get; set; }
    }
}
