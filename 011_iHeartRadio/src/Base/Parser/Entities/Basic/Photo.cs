/*
 * Describes one image by a single path string, and nothing here checks its format.
 */
namespace Base.Parser.Entities.Basic
{
    public class Photo
    {
        public string Path { get; set; }
    }
}
