/*
 * Holds a text value and a full-track value, both kept as strings.
 */
namespace IxmeRen.Lib.Time.Models
{
    public class Streamable
    {
        public string Text { get; set; }
        public string Fulltrack { get; set; }
    }
}
