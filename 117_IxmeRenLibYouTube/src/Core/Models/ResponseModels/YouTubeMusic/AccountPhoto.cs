/*
 * Holds the account photo as a list of thumbnails.
 */
using System.Collections.Generic;

namespace IxmeRen.Lib.YouTube.Core.Models.ResponseModels.YouTubeMusic
{
    public class AccountPhoto
    {
        [Newtonsoft.Json.JsonProperty("thumbnails")]
        public List<Thumbnail> Thumbnails { get; set; }
    }
}
