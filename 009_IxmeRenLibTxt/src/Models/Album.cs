/*
 * An album read from one text line, with Id holding the source file path.
 */
namespace IxmeRen.Lib.Txt.Models
{
    public class Album
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string NameToSend { get; set; }
    }
}
