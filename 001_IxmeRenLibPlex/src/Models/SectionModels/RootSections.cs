/*
 * JSON wrapper whose MediaContainer key holds the sections container; it is null if the key is
 * absent.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.SectionModels
{
    public sealed class RootSections
    {
        [JsonProperty("MediaContainer")] public SectionsContainer? MediaContainer { get; set; }
    }
}
