/*
 * Lists the commands of a "commandExecutorCommand", which ContinuationEndpoint searches for a
 * continuation token.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class CommandExecutorCommand
    {
        [Newtonsoft.Json.JsonProperty("commands")]
        public List<Command> Commands { get; set; }
    }
}
