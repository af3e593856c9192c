/*
 * Describes a track's album; ToString returns only the title, which the parser stores as the
 * album.
 */
namespace IxmeRen.Lib.Time.Models
{
    public class Album
    {
        public string Artist { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public Image[] Image { get; set; }
        public override string ToString() => Title;  
    }
}
