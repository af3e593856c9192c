/*
 * Finds the continuation token in either of the two shapes a continuation endpoint can take.
 */
using System.Linq;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class ContinuationEndpoint
    {
        [Newtonsoft.Json.JsonProperty("commandExecutorCommand")]
        public CommandExecutorCommand? CommandExecutorCommand { get; set; }

        [Newtonsoft.Json.JsonProperty("continuationCommand")]
        public ContinuationCommand? ContinuationCommand { get; set; }

        /// <summary>
        /// A direct command that is present wins even when its Token is null; otherwise the first
        /// executor command that has a continuation command supplies the token, and null comes back
        /// if there is none.
        /// </summary>
        public string? GetContinuationToken() => this.ContinuationCommand is not null ? this.ContinuationCommand.Token : this.CommandExecutorCommand?.Commands?.FirstOrDefault(x => x.ContinuationCommand is not null)?.ContinuationCommand?.Token;
    }
}
