/*
 * Playback rights reduced to one onDemand flag, which is false until set.
 */
namespace iHeartRadio.Parser.Model.General
{
    public class Rights
    {
        public bool onDemand { get; set; }
    }
}
