/*
 * Holds the size counts and the Directory entries of a sections response.
 */
using IxmeRen.Lib.Plex.Helper;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.SectionModels
{
    public sealed class SectionsContainer
    {
        [JsonProperty("size")]      public long Size { get; set; }

        [JsonProperty("totalSize")] public long TotalSize { get; set; }

        /// <summary>
        /// Read through CustomArrayConverter; it starts as an empty list, so an absent key leaves
        /// it empty rather than null.
        /// </summary>
        [JsonProperty("Directory")]
        [JsonConverter(typeof(CustomArrayConverter<SectionsDirectory>))]
        public List<SectionsDirectory> Directory { get; set; } = [];
    }
}
