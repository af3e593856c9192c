/*
 * Top-level shape of the track-info JSON, wrapping a single Track object.
 */
namespace IxmeRen.Lib.Time.Models
{
    public class Rootobject
    {
        public Track Track { get; set; }
    }
}
