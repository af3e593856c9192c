/*
 * Label details of a track: provider, label name and numeric id, and sublabel.
 */
namespace iHeartRadio.Parser.Model.Responce.Track.Submodel
{
    public class RecordLabel
    {
        public string recordProvider { get; set; }
        public string recordLabel { get; set; }
        public int recordLabelId { get; set; }
        public string recordSublabel { get; set; }
    }
}
