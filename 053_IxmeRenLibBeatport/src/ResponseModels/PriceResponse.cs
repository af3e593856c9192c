/*
 * Price with currency code and symbol, a float value, and a ready-made display string.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Beatport.ResponseModels;

public class PriceResponse
{
    [JsonProperty("code")]
    public string Code { get; set; }
    
    [JsonProperty("symbol")]
    public string Symbol { get; set; }
    
    [JsonProperty("value")]
    public float Value { get; set; }
    
    [JsonProperty("display")]
    public string Display { get; set; }
}
