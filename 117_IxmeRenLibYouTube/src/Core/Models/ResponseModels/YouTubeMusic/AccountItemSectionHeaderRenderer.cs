/*
 * Holds the title of an account section header.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountItemSectionHeaderRenderer
    {
        [Newtonsoft.Json.JsonProperty("title")]
        public Title Title { get; set; }
    }
}
