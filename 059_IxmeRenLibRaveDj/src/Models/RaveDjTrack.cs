/*
 * One entry of a mix's Media list, giving title and artist.
 */
namespace IxmeRen.Lib.RaveDj.Models
{
    public class RaveDjTrack
    {
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}
