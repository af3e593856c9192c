/*
 * Artist profile bundle: the artist, tracks, albums, related artists, stations, a bio flag and the
 * latest release.
 */
using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.Artist
{
    public class ArtistInformationResponceDTO
    {
        public Artist artist { get; set; }
        /// <summary>
        /// Track and Album resolve to the classes of this Artist namespace.
        /// </summary>
        public List<Track> tracks { get; set; }
        public List<Album> albums { get; set; }
        public List<RelatedTo> relatedTo { get; set; }
        /// <summary>
        /// A list of object, so its entries keep whatever form the deserializer produces.
        /// </summary>
        public List<object> popularOnStations { get; set; }
        public bool hasBio { get; set; }
        public LatestRelease latestRelease { get; set; }
    }
}
