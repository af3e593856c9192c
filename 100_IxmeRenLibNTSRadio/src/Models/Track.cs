namespace IxmeRen.Lib.NTSRadio.Models
{
    public class Track : Model.ModelBase
    {
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}
