/*
 * Wraps an array of tags, of which the parser reads only the first.
 */
namespace IxmeRen.Lib.Time.Models
{
    public class Toptags
    {
        public Tag[] Tag { get; set; }
    }
}
