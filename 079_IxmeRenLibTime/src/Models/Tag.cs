/*
 * Names one tag and its link; the parser reads the first tag's name as the genre.
 */
namespace IxmeRen.Lib.Time.Models
{
    public class Tag
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
