/*
 * Holds the reply's request id as a Guid; a JSON null there makes deserialization fail.
 */
using System;
using Newtonsoft.Json;

namespace AmazonMusic
{
    public class ResponseMetadata
    {
        [JsonProperty("RequestId")]
        public Guid RequestId { get; set; }
    }
}
