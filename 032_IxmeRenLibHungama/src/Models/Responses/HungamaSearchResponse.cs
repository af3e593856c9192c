/*
 * Maps search JSON shaped as data.body.all, a list that mixes item kinds. Each entry wraps its
 * item under data, next to the itype number that SearchItem filters on.
 */
using IxmeRen.Lib.Hungama.Models.Base;
using IxmeRen.Lib.Hungama.Models.Responses.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models.Responses
{
    public class HungamaSearchedItem<T> : HungamaResponse<T> where T : HungamaItemBase
    {
        [JsonProperty("itype")]
        public int Itype { get; set; }
    }

    public class HungamaSearchItemsBody<T> where T : HungamaItemBase
    {
        [JsonProperty("all")]
        public List<HungamaSearchedItem<T>> All { get; set; }
    }

    public class HungamaSearchResponse<T> : HungamaResponse<HungamaBodyResponse<HungamaSearchItemsBody<T>>> where T : HungamaItemBase
    {
    }
}
