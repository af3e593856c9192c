/*
 * The fields split from one track line; NameToSend keeps the whole raw line and Path the source
 * file.
 */
namespace IxmeRen.Lib.Txt.Models
{
    public class Track
    {
        public string Title { get; set; }
        public string Album { get; set; }
        public string Artist { get; set; }
        public string Duration { get; set; }
        public string Path { get; set; }
        public string NameToSend { get; set; }
    }
}
