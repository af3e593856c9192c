/*
 * One chart entry, all kept as strings; ChartsClient stores the rank element's text in Id rather
 * than a number.
 */
namespace IxmeRen.Lib.Charts.Models
{
    public class Track
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public string Duration { get; set; }
        public string ImageLink { get; set; }
        public string PreviewLink { get; set; }
        public string ExternalLink { get; set; }
    }
}
