/*
 * Groups artists, albums and tracks as three separate arrays, with no links between them here.
 */
namespace Base.Parser.Entities
{
    public class Library
    {
        public Artist[] Artists { get; set; }
        public Album[] Albums { get; set; }
        public Track[] Tracks{ get; set; }
    }
}
