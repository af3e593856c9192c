using System.Collections.ObjectModel;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.CommonViewModels;

/// <summary>
/// One expandable group of the transfer result (found, not found, ignored), with its tracks.
/// </summary>
public class ResultSegmentViewModel : ViewModelBase
{
    private bool _isExpanded;
    private bool _isOneTab;

    public ResultSegmentViewModel(string title)
    {
        Title = title;
    }

    public string Title { get; }

    public ObservableCollection<TrackResultViewModel> Tracks { get; } = new();

    public bool IsExpanded
    {
        get => _isExpanded;
        set => this.RaiseAndSetIfChanged(ref _isExpanded, value);
    }

    /// <summary>
    /// True when the result shows only this group; it then stays open and hides its arrow.
    /// </summary>
    public bool IsOneTab
    {
        get => _isOneTab;
        set => this.RaiseAndSetIfChanged(ref _isOneTab, value);
    }
}
