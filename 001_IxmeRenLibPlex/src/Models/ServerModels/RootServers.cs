/*
 * JSON wrapper whose MediaContainer key holds the server list container.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.Plex.Models.ServerModels
{
    public sealed class RootServers
    {
        [JsonProperty("MediaContainer")] public ServerContainer? MediaContainer { get; set; }
    }
}
