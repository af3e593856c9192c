namespace IxmeRen.Lib.Sonos.Models.Media.Base
{
    public class SonosMediaItemBase
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string CoverUri { get; set; }

        // This value is not parsed from response. It's populated when item is parsed.
        public string SpeakerUrl { get; set; }

        /// <summary>
        /// Plain concatenation, so CoverUri must carry its own leading separator. A null SpeakerUrl
        /// leaves CoverUri alone.
        /// </summary>
        public string CoverUrl => SpeakerUrl + CoverUri;
    }
}
