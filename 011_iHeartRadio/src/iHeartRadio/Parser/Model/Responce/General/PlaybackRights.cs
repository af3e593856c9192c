/*
 * onDemand flag for the General response types.
 */
namespace iHeartRadio.Parser.Model.Responce.General
{
    public class PlaybackRights
    {
        public bool onDemand { get; set; }
    }
}
