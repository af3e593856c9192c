/*
 * Plain record of one parsed song: artist, title, cover image URL, duration.
 */
namespace IxmeRen.Lib.HypeMachine
{
    public class SongRecordSimple
    {
        public string Group { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public double Duration { get; set; }
    }
}
