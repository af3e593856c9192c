using IxmeRen.Shared.SearchEngine.Helpers;
using IxmeRen.Shared.SharedAbstractions.Enums;
using IxmeRen.Shared.SharedAbstractions.Models;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.Models.ServicesModels;

namespace IxmeRen.ViewModels.Models.MusicItems;

/// <summary>
/// A track as the views list it.
/// </summary>
public class IxmeRenTrack : IxmeRenModelBase
{
    public string Artist { get; set; } = string.Empty;
    /// <summary>
    /// The service the track comes from; the details window falls back to its icon.
    /// </summary>
    public MusicServiceModel Service { get; set; } = new();
    public string ArtistId { get; set; } = string.Empty;
    public string Album { get; set; } = string.Empty;
    public string AlbumId { get; set; } = string.Empty;
    public string Duration { get; set; } = string.Empty;
    public string Genre { get; set; } = string.Empty;
    public string Year { get; set; } = string.Empty;
    public string ISRC { get; set; } = string.Empty;
    public string Composer { get; set; } = string.Empty;
    public bool IsExplicit { get; set; }
    public long Plays { get; set; }

    public string FullName => Title + " " + Artist + " " + Album;

    /// <summary>
    /// The track's version as its title and album tell it (remastered, live, remix, ...), as the search engine reads
    /// them; the match pages show it under the title.
    /// </summary>
    public string AdditionalInformation
    {
        get
        {
            var track = new Track { Title = Title ?? string.Empty, Album = Album ?? string.Empty };
            SortPriorityHelper.SetTrackCleanTitleAndAlbum(track);
            return track.TrackVersion == TrackKeywords.None ? string.Empty : track.TrackVersion.ToString();
        }
    }
}
