/*
 * Holds the url of one entry in a thumbnails list.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Thumbnail
    {
        [Newtonsoft.Json.JsonProperty("url")]
        public string Url { get; set; }
    }
}
