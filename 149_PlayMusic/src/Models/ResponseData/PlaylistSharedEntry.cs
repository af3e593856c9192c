/*
 * Maps shared-playlist JSON: a top-level "entries" list whose elements each pair a share token
 * with that playlist's entries.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
namespace PlayMusic.Models.ResponseData
{
    public class PlaylistSharedEntries
    {
        [JsonProperty("entries")]
        public List<PlaylistSharedEntry> Entries;
    }

    public class PlaylistSharedEntry
    {
        /// <summary>
        /// Despite the singular JSON key, this holds a list of entries.
        /// </summary>
        [JsonProperty("playlistEntry")]
        public List<PlaylistEntryData> PlaylistEntry;
        [JsonProperty("shareToken")]
        public string ShareToken;
    }
}
