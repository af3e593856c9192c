/*
 * One library entry, with station fields such as seed, votes and play count, and playlist fields
 * such as playlistId, ownerId, author and urls.
 */
using System.Collections.Generic;

namespace iHeartRadio.Parser.Model.Responce.Library.Submodel
{
    public class Hit
    {
        public string name { get; set; }
        public string id { get; set; }
        public string variety { get; set; }
        /// <summary>
        /// Both vote lists hold object, so their entries are untyped.
        /// </summary>
        public List<object> thumbsUp { get; set; }
        public List<object> thumbsDown { get; set; }
        /// <summary>
        /// The three dates are object, so callers must check each runtime type before reading a
        /// date.
        /// </summary>
        public object lastPlayedDate { get; set; }
        public object registeredDate { get; set; }
        public object lastModifiedDate { get; set; }
        public string stationType { get; set; }
        public bool favorite { get; set; }
        public int playCount { get; set; }
        public List<Content> content { get; set; }
        /// <summary>
        /// A non-nullable int here, so a missing value reads as zero, unlike the int? in the Album
        /// Hit.
        /// </summary>
        public int seedArtistId { get; set; }
        public string artistName { get; set; }
        public string description { get; set; }
        public string playlistId { get; set; }
        public string ownerId { get; set; }
        public string reportingKey { get; set; }
        public string author { get; set; }
        /// <summary>
        /// Binds to the Urls of this submodel namespace, which adds image to the web, play and goto
        /// links.
        /// </summary>
        public Urls urls { get; set; }
    }
}
