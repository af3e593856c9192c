/*
 * Groups the lists of a lookup response: albums typed as AlbumListElement, the other three left
 * untyped, and one metadata object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonMusic.Models
{
    public class MusicensembleserviceLookup
    {
        [JsonProperty("albumList")]
        public List<AlbumListElement> AlbumList { get; set; }

        [JsonProperty("artistList")]
        public List<object> ArtistList { get; set; }

        /// <summary>
        /// This fully qualified name points to a Metadata type in the AmazonMusic namespace, not to
        /// AmazonMusic.Models.Metadata, which the plain name would find.
        /// </summary>
        [JsonProperty("metadata")]
        public AmazonMusic.Metadata Metadata { get; set; }

        [JsonProperty("playlistList")]
        public List<object> PlaylistList { get; set; }

        [JsonProperty("trackList")]
        public List<object> TrackList { get; set; }
    }
}
