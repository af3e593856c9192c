/*
 * Holds one track's title and the artist the parser gives it.
 */
namespace IxmeRen.Lib.Jpc.Model
{
    public class Track
    {
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}
