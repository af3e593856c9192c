/*
 * One section with a type, a name and a metadata list of title and text pairs.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Shazam.Models.ResponseModels;

public class SectionResponseModel
{
    [JsonProperty("type")] public string Type { get; set; }
    [JsonProperty("name")] public string Name { get; set; }
    [JsonProperty("metadata")] public List<MetadataResponseModel> Metadata { get; set; }
}
