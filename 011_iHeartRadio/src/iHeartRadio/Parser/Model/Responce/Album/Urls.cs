/*
 * Three links; @goto escapes the C# keyword so that the property is named goto.
 */
namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class Urls
    {
        public string web { get; set; }
        public string play { get; set; }
        public string @goto { get; set; }
    }
}
