/*
 * Holds one album's id, release date, artist, title, image link and track list, with the selection
 * flag from the model base.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.NTSRadio.Models
{
    public class Album : Model.ModelBase
    {
        public string Id { get; set; }
        public string ReleaseDate { get; set; }
        public List<Track> AllTracks { get; set; }
        public string ImageLink { get; set; }
        public string Artist { get; set; }
        public string Title { get; set; }
    }
}
