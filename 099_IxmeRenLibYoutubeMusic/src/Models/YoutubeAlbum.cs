using IxmeRen.Lib.YouTube.Core.Models.ResponseModels.Shared.MediaItems.Base;

namespace IxmeRen.Lib.YoutubeMusic.Models;

/// <summary>
/// An album. Id is the album's playlist id (liked albums) or the part of the browse id after the
/// uploads prefix (uploaded albums); BrowseId opens the album page.
/// </summary>
public class YoutubeAlbum : YoutubeModelItem
{
    public string Id { get; set; }
    public string BrowseId { get; set; }
    public string Title { get; set; }
    public string Artist { get; set; }
    public string ArtistId { get; set; }

    /// <summary>
    /// The release type the service shows: "Album", "Single", "EP".
    /// </summary>
    public string Type { get; set; }

    public string Year { get; set; }
    public string ImageLink { get; set; }
    public List<YoutubeTrack> Tracks { get; set; }
    public bool IsUploaded { get; set; }

    public override string ToString() => $"{Artist} - {Title}";
}
