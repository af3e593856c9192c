/*
 * Reads a whole JSON file into a token tree and walks it, asking a list of parsers to recognise
 * each node.
 */
using IxmeRen.Lib.Json.Exceptions;
using IxmeRen.Lib.Json.Parsers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace IxmeRen.Lib.Json
{
    public static class JsonParser
    {
        /// <summary>
        /// The order of models is the priority order, because the first parser that accepts a node
        /// wins.
        /// </summary>
        public static async Task<List<T>> ParseJson<T>(string path, Encoding encoding, List<IJsonParser<T>> models)
        {
            List<T> resultItems = new();
            using (StreamReader file = new(path, encoding))
            {
                using JsonReader reader = new JsonTextReader(file);

                // The file is fully read into memory before parsing starts, and the reader is
                // disposed when the method returns.
                RecursiveParse(
                    await JToken.ReadFromAsync(reader),
                    resultItems,
                    models);

                return resultItems;
            }
        }

        private static void RecursiveParse<T>(
            JToken mainNode, 
            List<T> resultItems, 
            List<IJsonParser<T>> models)
        {
            foreach (IJsonParser<T> parser in models)
            {
                // For example, with parsers [A, B], if A rejects the root and B accepts it, only
                // B's items are added.
                if (parser.TryParse(mainNode, out List<T> result))
                {
                    foreach (T item in result)
                    {
                        resultItems.Add(item);
                    }

                    // A node that is accepted is not searched further, so nested matches inside it
                    // are never added twice.
                    return;
                }
            }

            // When no parser matches, every child is tried in turn. For a leaf value there are no
            // children, so the branch ends.
            foreach (JToken j in mainNode.Children())
            {
                RecursiveParse(j, resultItems, models);
            }
        }
    }
}
