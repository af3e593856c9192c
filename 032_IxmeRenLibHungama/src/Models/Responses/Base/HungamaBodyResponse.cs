/*
 * Generic wrapper for a JSON object whose payload is under body.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Responses.Base
{
    public class HungamaBodyResponse<T>
    {
        [JsonProperty("body")]
        public T? Body { get; set; }
    }
}
