/*
 * References a library track by its objectId; the __type field is set by its initializer before
 * the constructor body runs and is serialized alongside the id as a public field.
 */
using System;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class Track3
    {
        public Track3(Guid objectId)
        {
            this.ObjectId = objectId;
        }

        [JsonProperty("__type")]
        public string Type = "com.amazon.musicplaylist.model#LibraryTrack";

        [JsonProperty("objectId")]
        public Guid ObjectId { get; set; }
    }
}
