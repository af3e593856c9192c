/*
 * Serializes a list of MDatum items under the JSON key "data", on a type derived from AppleUser.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using IxmeRen.Lib.Apple.Models;

namespace IxmeRen.Lib.Apple
{
    public class AddToPlayList : AppleUser
    {
        public AddToPlayList(List<MDatum> data)
        {
            // Stores the caller's list itself, not a copy.
            Data = data;
        }

        [JsonProperty("data")]
        public List<MDatum> Data { get; set; }
    }
}
