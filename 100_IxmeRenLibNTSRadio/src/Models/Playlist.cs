using System.Collections.Generic;

namespace IxmeRen.Lib.NTSRadio.Models
{
    public class Playlist : Model.ModelBase
    {
        public string Title { get; set; }
        public List<Track> AllTracks { get; set; }
    }
}
