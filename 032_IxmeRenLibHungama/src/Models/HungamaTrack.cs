/*
 * Track model that adds subtitle and duration to the base item and can strip the "Song • " label
 * from its subtitle.
 */
using IxmeRen.Lib.Hungama.Models.Base;
using Newtonsoft.Json;

namespace IxmeRen.Lib.Hungama.Models
{
    public class HungamaTrack : HungamaItemBase
    {
        private const string SubtitleItemType = "Song • ";

        [JsonProperty("subtitle")]
        public string? Subtitle { get; set; }

        [JsonProperty("duration")]
        public int? Duration { get; set; }

        public void FormatSubtitle()
        {
            if (Subtitle == null || !Subtitle.StartsWith(SubtitleItemType))
            {
                return;
            }

            // Replace removes every occurrence of the label, not only the leading one.
            string? str = Subtitle?.Replace(SubtitleItemType, string.Empty);
            Subtitle = str;
        }
    }
}
