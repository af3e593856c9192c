/*
 * Maps search results as a list of entries. Each entry has a type string and slots for album,
 * artist, playlist and track objects, each filled from the JSON key of the same name.
 */
using Newtonsoft.Json;

using System.Collections.Generic;
using PlayMusic.Models.ResponseData;

namespace PlayMusic.Models.ResponseModel
{
    public class SearchElement
    {
        [JsonProperty("album")]
        public AlbumData Album;
        [JsonProperty("artist")]
        public ArtistData Artist;
        [JsonProperty("playlist")]
        public PlaylistData Playlist;
        [JsonProperty("track")]
        public TrackData Track;
        [JsonProperty("type")]
        public string Type;
    }

    public class SearchResponse
    {
        [JsonProperty("entries")]
        public List<SearchElement> Entries;
    }
}
