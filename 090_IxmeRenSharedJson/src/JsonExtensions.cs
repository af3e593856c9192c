namespace IxmeRen.Shared.Json
{
    /// <summary>
    /// Extension form of <see cref="JsonSerializer"/> for JSON text.
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// Deserializes the Json text with the default settings of <see cref="JsonSerializer.Deserialize{T}(string)"/>.
        /// </summary>
        public static T Deserialize<T>(this string str) => JsonSerializer.Deserialize<T>(str);
    }
}
