/*
 * Holds a lockup's title, read from the title object's "content" key.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class LockupMetadataViewModel
    {
        [Newtonsoft.Json.JsonProperty("title")]
        public Title? Title { get; set; }
    }
}
