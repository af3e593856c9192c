/*
 * A hits collection with its total count and duration; hits uses the Hit type of this namespace.
 */
using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class LibraryPlaylistCollectionResponceDTO
    {
        public int duration { get; set; }
        public int total { get; set; }
        public IList<Hit> hits { get; set; }
    }
}
