/*
 * Holds the album cover path, which Track appends to the covers prefix to build its ImageLink.
 */
using Newtonsoft.Json;

namespace IxmeRen.Lib.AccuRadioUrl.Models.ResponseModels;

public class TrackAlbum
{
    [JsonProperty("cdcover")]
    public string ImagePath { get; set; }
}
