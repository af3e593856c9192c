/*
 * Shared base that maps the JSON id field to an integer Id.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public abstract class BaseResponse
{
    [JsonProperty("id")]
    public int Id { get; set; }
}
