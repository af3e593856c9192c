/*
 * Holds the basket's items, deserialized from the "items" JSON array into shared item records.
 */
using System.Collections.Generic;
using IxmeRen.Lib._7Digital.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib._7Digital.Models.ResponseModels;

public class Basket
{
    [JsonProperty(@"items")]
    public List<_7DigitalItemBase> Items { get; set; }
}
