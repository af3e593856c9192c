/*
 * Request body that asks for streams of content ids, with host, source and station context.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace iHeartRadio.Parser.Model.Request
{
    public class StreamRequestDTO
    {
        /// <summary>
        /// A list, so several content ids can go in one request, and an empty list sends none.
        /// </summary>
        public List<string> contentIds { get; set; }
        public string hostName { get; set; }
        public int playedFrom { get; set; }
        public string stationId { get; set; }
        public string stationType { get; set; }
    }
}
