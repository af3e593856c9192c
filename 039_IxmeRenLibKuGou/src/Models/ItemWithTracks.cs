/*
 * Base for albums, artists and rankings: shared intro, image, tracks and an overridable page Url.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IxmeRen.Lib.KuGou.Models;

public class ItemWithTracks {
    [JsonProperty("intro")]
    public string Intro { get; set; }

    [JsonProperty("imgurl")]
    public string Imgurl { get; set; }

    public List<Track> Tracks { get; set; }

    public virtual string Url { get; }

    /// <summary>
    /// The "{size}" placeholder becomes 100, and a null Imgurl gives null.
    /// </summary>
    public string ImageUrl => Imgurl?.Replace("{size}", "100");
}
