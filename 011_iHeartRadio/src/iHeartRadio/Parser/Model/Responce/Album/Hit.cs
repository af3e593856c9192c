/*
 * One entry in a hits collection: an id, vote lists, dates, play count, content items, names,
 * links and seed ids.
 */
using System.Collections.Generic;
using iHeartRadio.Parser.Model.Responce.Library.Submodel;

namespace iHeartRadio.Parser.Model.Responce.Album
{
    public class Hit
    {
        public string id { get; set; }
        /// <summary>
        /// thumbsUp holds ints while thumbsDown holds untyped objects, so the two lists cannot be
        /// used the same way.
        /// </summary>
        public IList<int> thumbsUp { get; set; }
        public IList<object> thumbsDown { get; set; }
        /// <summary>
        /// The three dates are object, so the deserializer keeps whatever value arrives and callers
        /// must check its runtime type.
        /// </summary>
        public object lastPlayedDate { get; set; }
        public object registeredDate { get; set; }
        public object lastModifiedDate { get; set; }
        public string stationType { get; set; }
        public bool favorite { get; set; }
        public int playCount { get; set; }
        public IList<Content> content { get; set; }
        public string name { get; set; }
        public string variety { get; set; }
        /// <summary>
        /// seedArtistId and seedProfileId are nullable, so an entry without a seed reads null, not
        /// zero.
        /// </summary>
        public int? seedArtistId { get; set; }
        public string artistName { get; set; }
        public string slug { get; set; }
        public string link { get; set; }
        public string deviceLink { get; set; }
        public string imagePath { get; set; }
        public string description { get; set; }
        public int? seedProfileId { get; set; }
    }
}
