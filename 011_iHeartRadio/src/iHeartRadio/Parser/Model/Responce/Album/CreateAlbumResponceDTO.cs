/*
 * Describes a playlist as returned after creation: ids, owner, timestamps, links, permission flags
 * and the numeric ids of its tracks.
 */
using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class CreateAlbumResponceDTO
    {
        public string id { get; set; }
        public string userId { get; set; }
        public string name { get; set; }
        public int duration { get; set; }
        /// <summary>
        /// dateCreated and lastUpdated are longs, so callers must convert them before using them as
        /// dates.
        /// </summary>
        public long dateCreated { get; set; }
        public long lastUpdated { get; set; }
        public string author { get; set; }
        public string type { get; set; }
        public string reportingKey { get; set; }
        public string slug { get; set; }
        /// <summary>
        /// Uses the Urls class of this namespace, which has web, play and goto links.
        /// </summary>
        public Urls urls { get; set; }
        public bool writeable { get; set; }
        public bool deletable { get; set; }
        public bool renameable { get; set; }
        public bool followable { get; set; }
        public bool followed { get; set; }
        public bool curated { get; set; }
        public bool shareable { get; set; }
        /// <summary>
        /// Track ids are ints here, while the playlist id is a string.
        /// </summary>
        public List<int> tracks { get; set; }
        public bool premium { get; set; }
    }
}
