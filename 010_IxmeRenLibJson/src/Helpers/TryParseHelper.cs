/*
 * Extension that tries to turn any JSON node into a T by serializing the node back to text and
 * deserializing it with the shared serializer.
 */
using IxmeRen.Shared.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxmeRen.Lib.Json.Helpers
{
    public static class TryParseHelper
    {
        public static bool TryParseNode<T>(this JToken data, out T result)
        {
            // Any exception is swallowed, and a null result also counts as failure, so callers
            // only need to check the returned bool.
            try
            {
                result = IxmeRen.Shared.Json.JsonSerializer.Deserialize<T>(data.ToString());
                return result != null;
            }
            catch
            {
                result = default;
                return false;
            }
        }
    }
}
