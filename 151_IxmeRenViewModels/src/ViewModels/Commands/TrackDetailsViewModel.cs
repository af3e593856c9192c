using System.Collections.ObjectModel;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The track details window: the cover, the title, and the lines of details in three groups.
/// </summary>
public class TrackDetailsViewModel : CommandDialogViewModelBase
{
    public TrackDetailsViewModel(IxmeRenTrack track)
    {
        Track = track;
    }

    public IxmeRenTrack Track { get; }

    public string Title => Track.Title;

    public string ImageUrl => Track.ImageUrl;

    public ObservableCollection<string> MainDetails { get; } = new();

    public ObservableCollection<string> ExtraDetails { get; } = new();

    public ObservableCollection<string> AlbumDetails { get; } = new();
}
