/*
 * Three string settings under the Adswizz name; even the enable switch is typed as a string, not a
 * bool.
 */
namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class Adswizz
    {
        public string publisher_id { get; set; }
        public string adswizzHost { get; set; }
        public string enableAdswizzTargeting { get; set; }
    }
}
