/*
 * Abstract base that supplies the JSON id, as a long, to derived models.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.DiFm.Models;

public abstract class DiFmResource
{
    [JsonProperty("id")]
    public long Id { get; set; }
}
