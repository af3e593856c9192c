/*
 * Holds one track's title and the artist credited to it.
 */
namespace IxmeRen.Lib.Target.Model
{
    public class Track
    {
        public string? Title { get; set; }
        public string? Artist{ get; set; }
    }
}
