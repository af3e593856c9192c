/*
 * A title and text pair, listed in SectionResponseModel's metadata field.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class MetadataResponseModel
{
    [JsonProperty("title")] public string Title { get; set; }
    [JsonProperty("text")] public string Text { get; set; }
}
