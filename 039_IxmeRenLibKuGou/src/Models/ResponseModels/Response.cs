/*
 * Generic reply envelope: status and error fields, with a payload of type T under "data".
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.KuGou.Models.ResponseModels;

public class Response<T> {
    [JsonProperty("status")]
    public int Status { get; set; }

    [JsonProperty("error")]
    public string Error { get; set; }

    [JsonProperty("data")]
    public T Data { get; set; }

    [JsonProperty("errcode")]
    public int Errcode { get; set; }
}
