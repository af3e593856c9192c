/*
 * Holds one grouped section of a search reply. Its "data" may be a JSON array or an object of
 * keyed items, and Data turns either form into a list.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeRen.Lib.Anghami.Models.Response;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Anghami.Models.Response;

public class SearchSectionResponse
{
    [JsonProperty("group")]
    public string Group { get; set; }

    [JsonProperty("data")]
    public JContainer? Container { get; set; }
        
    [JsonProperty("result_type")]
    public string? ResultType { get; set; }
        
    [JsonProperty("result_entity")]
    public SearchSectionResponseData? Entity { get; set; }
        
    [JsonIgnore]
    public List<SearchSectionResponseData>? Data
    {
        // For example, data {"a":{...},"b":{...}} yields two items in property order with the keys
        // dropped. Any other token type, or no data, yields null, and each read converts the JSON
        // again.
        get
        {
            if (Container?.Type == JTokenType.Array)
            {
                return Container.ToObject<List<SearchSectionResponseData>?>();
            }
            if (Container?.Type == JTokenType.Object)
            {
                return Container.ToObject<Dictionary<string,SearchSectionResponseData>>()?.Values.ToList();
            }
            return null;
        }
    }
}
