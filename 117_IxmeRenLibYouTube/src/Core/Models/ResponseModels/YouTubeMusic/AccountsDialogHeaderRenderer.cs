/*
 * Holds the text object shown in an accounts dialog header.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountsDialogHeaderRenderer
    {
        [Newtonsoft.Json.JsonProperty("text")]
        public Text Text { get; set; }
    }
}
