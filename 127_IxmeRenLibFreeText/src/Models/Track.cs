/*
 * Plain data holder for a track's title and artist, both settable.
 */
namespace IxmeRen.Lib.FreeText.Models
{
    public class Track
    {
        public string Title { get; set; }
        public string Artist { get; set; }
        public Track() { }
    }
}
