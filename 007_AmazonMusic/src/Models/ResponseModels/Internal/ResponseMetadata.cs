/*
 * Binds the RequestId key, which is capitalized unlike the other keys, into a Guid.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AmazonMusic.Models.ResponseModels.Internal;

public class ResponseMetadata
{
    [JsonProperty("RequestId")]
    public Guid RequestId { get; set; }
}
