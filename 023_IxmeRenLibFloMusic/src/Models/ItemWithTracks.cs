using IxmeRen.Lib.FloMusic.Models.AdditionalModels;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace IxmeRen.Lib.FloMusic.Models
{
    /// <summary>
    /// Common base for album, chart and channel so callers get one return type.
    /// </summary>
    public class ItemWithTracks
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public List<Track>? TrackList { get; set; }
        /// <summary>
        /// Cover images. There will be a few with different sizes
        /// </summary>
        [JsonProperty("imgList")]
        public List<Image>? ImageList { get; set; }
        /// <summary>
        /// Description
        /// </summary>
        public string? Description { get; set; }
        /// <summary>
        /// First image
        /// </summary>
        public string? Image => ImageList?.FirstOrDefault()
                              ?.Url;
        /// <summary>
        /// Url of the object
        /// </summary>
        public virtual string? Url { get; }
    }
}
