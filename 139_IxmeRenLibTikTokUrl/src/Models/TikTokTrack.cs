/*
 * Holds the title and artist that the URL parser splits out of the page's music text.
 */
namespace IxmeRen.Lib.TikTokUrl.Models
{
    public class TikTokTrack
    {
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}
