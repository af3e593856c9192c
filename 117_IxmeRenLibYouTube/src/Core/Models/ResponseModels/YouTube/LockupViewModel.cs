/*
 * Maps a lockup: its content id, the thumbnail path through ContentImage, and the title path
 * through Metadata.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class LockupViewModel
    {
        [Newtonsoft.Json.JsonProperty("contentImage")]
        public ContentImage? ContentImage { get; set; }

        [Newtonsoft.Json.JsonProperty("metadata")]
        public Metadata? Metadata { get; set; }

        [Newtonsoft.Json.JsonProperty("contentId")]
        public string? ContentId { get; set; }
    }
}
