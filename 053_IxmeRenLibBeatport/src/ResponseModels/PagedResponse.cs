/*
 * One page of results of any type T, plus the inherited paging fields.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class PagedResponse<T> : PagedResponseBase
{
    [JsonProperty("results")]
    public T[] Results { get; set; }
}
