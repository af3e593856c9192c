using IxmeRen.ViewModels.Models.MusicItems.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.MusicItems;

/// <summary>
/// A playlist as the views list it; Status is the short text shown beside it (for example a
/// transfer or sync state), HasStatus tells whether there is one.
/// </summary>
public class IxmeRenPlayList : IxmeRenWithTracksBase
{
    private string _status = string.Empty;
    private bool _isProcessing;

    public string Owner { get; set; } = string.Empty;
    public bool CanBeSelected { get; set; } = true;
    public bool IsPublic { get; set; } = true;

    /// <summary>
    /// True for playlists whose service gives no count of tracks.
    /// </summary>
    public bool IsTracksCountHidden { get; set; }

    public System.Collections.ObjectModel.ObservableCollection<IxmeRenTrack> Tracks => AllTracks;

    public string Status
    {
        get => _status;
        set
        {
            this.RaiseAndSetIfChanged(ref _status, value);
            this.RaisePropertyChanged(nameof(HasStatus));
        }
    }

    public bool HasStatus => !string.IsNullOrEmpty(Status);

    public bool IsProcessing
    {
        get => _isProcessing;
        set => this.RaiseAndSetIfChanged(ref _isProcessing, value);
    }
}
