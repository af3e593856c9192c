using IxmeRen.Shared.SharedAbstractions.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace IxmeRen.Shared.Json
{
    /// <summary>
    /// Static methods for serializing and deserializing Json.
    /// </summary>
    public static class JsonSerializer
    {
        /// <summary>
        /// Deserializes the Json to the specified object type using default settings.
        /// </summary>
        /// <typeparam name="T">Type of object to deserialize to</typeparam>
        /// <param name="str">Json string</param>
        /// <returns>Deserialized object</returns>
        /// <exception cref="JsonDeserializationException">Thrown when json string contains no data</exception>
        public static T Deserialize<T>(string str)
            => Deserialize<T>(str, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                ContractResolver = new DefaultContractResolver
                {
                    NamingStrategy = new CamelCaseNamingStrategy()
                }
            });

        /// <summary>
        /// Deserializes the Json to the specified object type using the given settings.
        /// </summary>
        /// <typeparam name="T">Type of object to deserialize to</typeparam>
        /// <param name="str">Json string</param>
        /// <param name="settings">Serializer settings</param>
        /// <returns>Deserialized object</returns>
        /// <exception cref="JsonDeserializationException">Thrown when json string contains no data</exception>
        public static T Deserialize<T>(string str, JsonSerializerSettings settings)
        {
            // Newtonsoft returns null for null, empty or whitespace input and for the literal
            // "null", so all of these end up in the exception below rather than failing inside the
            // parser.
            var result = JsonConvert.DeserializeObject<T>(str, settings);

            // For a value type T, a missing payload comes back as default(T), not null, so zero or
            // false passes this check and is returned.
            if (result is not null)
            {
                return result;
            }

            // The raw input goes into the exception so callers can log what failed; malformed JSON
            // still throws Newtonsoft's own JsonReaderException from the call above.
            throw new JsonDeserializationException("Json string contains no data", str);
        }

        /// <summary>
        /// Serializes passed object into a json string using default settings.
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <returns>Serialized object</returns>
        public static string Serialize(object? obj)
            => Serialize(obj, new DefaultContractResolver
            {
                NamingStrategy = new CamelCaseNamingStrategy()
            });

        /// <summary>
        /// Serializes passed object into a json string using the given contract resolver
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <param name="contractResolver">Contract resolver to be used</param>
        /// <returns>Serialized object</returns>
        public static string Serialize(object? obj, DefaultContractResolver contractResolver)
            => Serialize(obj, new JsonSerializerSettings
            {
                Formatting = Formatting.None,
                ContractResolver = contractResolver
            });

        /// <summary>
        /// Serializes passed object into a json string using the given settings.
        /// </summary>
        /// <param name="obj">Object to serialize</param>
        /// <param name="settings">Serializer settings</param>
        /// <returns>Serialized object</returns>
        public static string Serialize(object? obj, JsonSerializerSettings settings)
            => JsonConvert.SerializeObject(obj, settings);
    }
}
