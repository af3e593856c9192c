/*
 * One playlist in a library listing; it inherits Id and adds a name, links, track references and a
 * separate list of full track data.
 */
using IxmeRen.Lib.iHeartRadio.Model.Responce.Collection.Base;
using System.Collections.Generic;

namespace IxmeRen.Lib.iHeartRadio.Model.Responce.Collection
{
    public class LibraryPlaylistsData : MusicItemDataBase
    {
        public string Name { get; set; }
        public Urls Urls { get; set; }
        public List<TracksIdInfoResponse> Tracks { get; set; }
        /// <summary>
        /// FullTracks is a second list beside Tracks, and nothing here fills it from the references
        /// in Tracks.
        /// </summary>
        public List<FullTrackData> FullTracks { get; set; }
    }
}
