/*
 * Maps an account state token's two flags and its id string.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountStateToken
    {
        /// <summary>
        /// Both flags are plain bools, so missing keys read as false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hasChannel")]
        public bool HasChannel { get; set; }

        [Newtonsoft.Json.JsonProperty("isMerged")]
        public bool IsMerged { get; set; }

        [Newtonsoft.Json.JsonProperty("obfuscatedGaiaId")]
        public string ObfuscatedGaiaId { get; set; }
    }
}
