/*
 * Generic wrapper for a JSON object whose payload is under data.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Responses.Base
{
    public class HungamaResponse<T>
    {
        [JsonProperty("data")]
        public T? Data { get; set; }
    }
}
