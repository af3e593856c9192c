/*
 * Adds a name string to the fields inherited from BaseResponse.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class TypeResponse : BaseResponse {
    
    [JsonProperty("name")]
    public string Name { get; set; }
}
