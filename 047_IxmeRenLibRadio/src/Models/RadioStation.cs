/*
 * Scraped station: slug as Id, decoded title, image link and playlist tracks.
 */
namespace IxmeRen.Lib.Radio.Models
{
    public class RadioStation
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string ImageLink { get; set; }
        public List<RadioTrack> Tracks { get; set; }
    }
}
