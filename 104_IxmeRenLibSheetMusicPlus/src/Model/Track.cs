/*
 * Holds one listed item's title and an artist that may be null.
 */
namespace IxmeRen.Lib.SheetMusicPlus.Model
{
    public class Track
    {
        public string Title { get; set; }

        public string Artist { get; set; }


    }
}
