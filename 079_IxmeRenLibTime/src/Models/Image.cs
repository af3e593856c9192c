/*
 * Pairs an image's text with a size label, used in an album's image list.
 */
namespace IxmeRen.Lib.Time.Models
{
    public class Image
    {
        public string Text { get; set; }
        public string Size { get; set; }
    }
}
