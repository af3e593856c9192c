/*
 * One mix; GetMix selects it by matching Id to the URL's last path segment.
 */
namespace IxmeRen.Lib.RaveDj.Models
{
    public class RaveDjMix
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Thumbnail { get; set; }
        public List<RaveDjTrack>? Media { get; set; }
    }
}
