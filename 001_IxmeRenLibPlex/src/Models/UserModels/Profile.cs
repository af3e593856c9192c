/*
 * Holds a user's playback defaults for choosing audio and subtitles, read from JSON.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.UserModels
{
    public sealed class Profile
    {
        [JsonProperty("autoSelectAudio")] public bool              AutoSelectAudio { get; set; }

        [JsonProperty("autoSelectSubtitle")]       public int?     AutoSelectSubtitle { get; set; }

        /// <summary>
        /// Typed as object, so any JSON value binds without conversion to a fixed type, and callers
        /// must check its runtime type.
        /// </summary>
        [JsonProperty("defaultAudioLanguage")]        public object?  DefaultAudioLanguage { get; set; }

        [JsonProperty("defaultSubtitleAccessibility")] public int?    DefaultSubtitleAccessibility { get; set; }

        [JsonProperty("defaultSubtitleForced")]        public int?    DefaultSubtitleForced { get; set; }

        [JsonProperty("defaultSubtitleLanguage")]      public object? DefaultSubtitleLanguage { get; set; }
    }
}
