/*
 * Track lookup result: the detailed track, a duration, and errors kept as object.
 */
using iHeartRadio.Parser.Model.Responce.Track.Submodel;

namespace iHeartRadio.Parser.Model.Responce.Track
{
    public class TrackInfomationResponceDTO
    {
        public object errors { get; set; }
        public int duration { get; set; }
        /// <summary>
        /// Written as Submodel.Track because a bare Track here would name the enclosing Track
        /// namespace, not the class.
        /// </summary>
        public Submodel.Track track { get; set; }
        public object firstError { get; set; }
    }
}
