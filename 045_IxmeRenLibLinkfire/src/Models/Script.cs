/*
 * Holds the tracking-data JSON object from a page's script. Each property is bound by its
 * JsonProperty name, and the parser reads only ArtistTags and LandingTitle.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.Linkfire.Models
{
    public class Script
    {
        /// <summary>
        /// Tags and ArtistTags are both string lists; only ArtistTags reaches Track.
        /// </summary>
        [JsonProperty("tags")]
        public List<string> Tags { get; set; }
        /// <summary>
        /// Passed unchanged to Track.Artists.
        /// </summary>
        [JsonProperty("artistTags")]
        public List<string> ArtistTags { get; set; }
        [JsonProperty("linkId")]
        public string LinkId { get; set; }
        [JsonProperty("boardId")]
        public string BoardId { get; set; }
        [JsonProperty("board")]
        public string Board { get; set; }
        [JsonProperty("boardTitle")]
        public string BoardTitle { get; set; }
        [JsonProperty("organisation")]
        public string Organisation { get; set; }
        [JsonProperty("organisationId")]
        public string OrganisationId { get; set; }
        [JsonProperty("organisationName")]
        public string OrganisationName { get; set; }
        [JsonProperty("organisationPlanId")]
        public string OrganisationPlanId { get; set; }
        [JsonProperty("topLevelOrganisationId")]
        public string TopLevelOrganisationId { get; set; }
        [JsonProperty("visitorToken")]
        public string VisitorToken { get; set; }
        /// <summary>
        /// The only boolean field; the others are strings or string lists.
        /// </summary>
        [JsonProperty("newSession")]
        public bool NewSession { get; set; }
        [JsonProperty("asset")]
        public string Asset { get; set; }
        [JsonProperty("referrer")]
        public string Referrer { get; set; }
        [JsonProperty("linkType")]
        public string LinkType { get; set; }
        /// <summary>
        /// Url and OriginalUrl are kept as plain strings and are not parsed.
        /// </summary>
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("originalUrl")]
        public string OriginalUrl { get; set; }
        [JsonProperty("album")]
        public string Album { get; set; }
        [JsonProperty("artist")]
        public string Artist { get; set; }
        /// <summary>
        /// A list, unlike Artist, Album and Track, which are single strings.
        /// </summary>
        [JsonProperty("genre")]
        public List<string> Genre { get; set; }
        [JsonProperty("track")]
        public string Track { get; set; }
        [JsonProperty("label")]
        public string Label { get; set; }
        /// <summary>
        /// Both isrcs and upcs bind to single strings rather than lists.
        /// </summary>
        [JsonProperty("isrcs")]
        public string Isrcs { get; set; }
        [JsonProperty("upcs")]
        public string Upcs { get; set; }
        /// <summary>
        /// Becomes Track.Title in the parser.
        /// </summary>
        [JsonProperty("landingTitle")]
        public string LandingTitle { get; set; }
        [JsonProperty("transactionId")]
        public string TransactionId { get; set; }
    }
}
