/*
 * One playlist entry; Artist and Title come from splitting its text.
 */
namespace IxmeRen.Lib.Radio.Models
{
    public class RadioTrack
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}
