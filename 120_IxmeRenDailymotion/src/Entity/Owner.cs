/*
 * Maps the "list" array of an API response onto a typed Data list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace IxmeRen.Dailymotion.Entity
{
    internal class Owner<T>
    {
        [JsonProperty("list")]
        public List<T> Data { get; set; }
    }
}
