using System.Collections.Generic;

namespace IxmeRen.Lib.MixCloud.Models;

/// <summary>
/// A playlist's details together with all its cloudcasts.
/// </summary>
public class PlaylistDetailsWithCloudcasts
{
    public PlaylistDetailedResponse PlaylistDetailedResponse { get; set; }

    public List<Cloudcast> Cloudcasts { get; set; }
}
