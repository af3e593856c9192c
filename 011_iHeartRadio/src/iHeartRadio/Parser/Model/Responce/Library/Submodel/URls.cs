/*
 * Four links including image; @goto escapes the C# keyword so that the property is named goto.
 */
namespace iHeartRadio.Parser.Model.Responce.Library.Submodel
{
    public class Urls
    {
        public string web { get; set; }
        public string image { get; set; }
        public string play { get; set; }
        public string @goto { get; set; }
    }
}
