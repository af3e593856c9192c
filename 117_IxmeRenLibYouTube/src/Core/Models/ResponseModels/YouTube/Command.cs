/*
 * Holds one executor command; commands without a continuation command keep ContinuationCommand
 * null.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Command
    {
        [Newtonsoft.Json.JsonProperty("continuationCommand")]
        public ContinuationCommand? ContinuationCommand { get; set; }
    }
}
