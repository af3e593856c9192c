/*
 * Links rich item content to its lockup view model.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class RichItemRendererContent
    {
        [Newtonsoft.Json.JsonProperty("lockupViewModel")]
        public LockupViewModel? LockupViewModel { get; set; }
    }
}
