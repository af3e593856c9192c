/*
 * An artist read from one text line, with Id holding the source file path.
 */
namespace IxmeRen.Lib.Txt.Models
{
    public class Artist
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
