/*
 * onDemand flag for the detailed Track submodel.
 */
namespace iHeartRadio.Parser.Model.Responce.Track.Submodel
{
    public class PlaybackRights
    {
        public bool onDemand { get; set; }
    }
}
