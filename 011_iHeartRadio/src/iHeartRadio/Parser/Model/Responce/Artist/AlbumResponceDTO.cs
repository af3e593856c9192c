/*
 * Artist album listing: meta, a list of album records under data, and links.
 */
using System.Collections.Generic;
using Submodel = global::iHeartRadio.Parser.Model.Responce.Artist.iHeartRadio.Parser.Model.Responce.Artist.Album.Submodel;

namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class AlbumResponceDTO
    {
        public Submodel.Meta meta { get; set; }
        public List<Submodel.Datum> data { get; set; }
        public Submodel.Links links { get; set; }
    }
}
