/*
 * Contract for recognising one JSON node shape and turning it into items.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace IxmeRen.Lib.Json.Parsers
{
    public interface IJsonParser<T>
    {
        /// <summary>
        /// On false, itemList should be ignored. The caller then descends into the node's children.
        /// </summary>
        bool TryParse(JToken jtoken, out List<T> itemList);
    }
}
