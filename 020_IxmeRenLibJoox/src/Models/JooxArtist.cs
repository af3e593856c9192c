/*
 * Artist shape with internal setters, so only this library's code can fill its fields.
 */
namespace IxmeRen.Lib.Joox.Models
{
    public class JooxArtist
    {
        public string? Id { get; internal set; }

        public string? Name { get; internal set; }
        
        public string? Image { get; internal set; }
        
        public int Followers { get; internal set; }
    }
}
