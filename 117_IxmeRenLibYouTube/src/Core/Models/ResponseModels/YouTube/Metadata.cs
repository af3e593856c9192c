/*
 * Links lockup metadata to the view model that carries the title.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Metadata
    {
        [Newtonsoft.Json.JsonProperty("lockupMetadataViewModel")]
        public LockupMetadataViewModel? LockupMetadataViewModel { get; set; }
    }
}
