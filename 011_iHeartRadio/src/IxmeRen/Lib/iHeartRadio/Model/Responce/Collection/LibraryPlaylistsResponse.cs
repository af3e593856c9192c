/*
 * One page of library playlists, with the links used to reach the next page.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    public class LibraryPlaylistsResponse
    {
        public List<LibraryPlaylistsData> Data { get; set; }
        public ContinuationLinks Links { get; set; }
    }
}
