/*
 * One utterance string with a flag for whether it is primary.
 */
namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class Pronouncement
    {
        public string utterance { get; set; }
        public bool primary { get; set; }
    }
}
