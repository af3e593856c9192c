/*
 * Maps one image source: a url plus a width and height.
 */
namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTube
{
    public class Source
    {
        [Newtonsoft.Json.JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// Width and Height are plain ints, so a missing key leaves them at 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("width")]
        public int Width { get; set; }

        [Newtonsoft.Json.JsonProperty("height")]
        public int Height { get; set; }
    }
}
