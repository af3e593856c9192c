/*
 * onDemand flag for tracks in artist information responses.
 */
namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class PlaybackRights
    {
        public bool onDemand { get; set; }
    }
}
