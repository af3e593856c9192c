/*
 * Remaining skip counts, one per hour and one per day.
 */
namespace iHeartRadio.Parser.Model.Responce.General
{
    public class Skips
    {
        public int hourSkipsRemaining { get; set; }
        public int daySkipsRemaining { get; set; }
    }
}
