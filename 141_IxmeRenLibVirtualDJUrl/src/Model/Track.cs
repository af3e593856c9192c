/*
 * One track entry of a playlist, with its text fields copied from a page.
 */
namespace IxmeRen.Lib.VirtualDJUrl.Model
{
    public class Track
    {
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Image { get; set; }
        public string Genre { get; set; }
        public string Year { get; set; }
    }
}
