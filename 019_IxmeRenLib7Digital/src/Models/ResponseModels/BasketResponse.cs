/*
 * Top-level wrapper for the basket JSON; Basket stays null when that key is absent.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib._7Digital.Models.ResponseModels;

public class BasketResponse
{
    [JsonProperty(@"basket")]
    public Basket Basket { get; set; }
}
