/*
 * Reads the "results" property of a response object and converts it to the requested type.
 */
using Newtonsoft.Json.Linq;
using System.Text.Json;

namespace IxmeRen.Lib.JamendoAPI.Helpers
{
    internal static partial class JsonConverter
    {
        public static T DeserializeResults<T>(object json)
        {
            return JObject.FromObject(json)["results"].ToObject<T>();
        }
    }
}
