using System.Collections.ObjectModel;

namespace IxmeRen.ViewModels.ViewModels.SearchTransfer;

/// <summary>
/// One searched playlist: its tracks with what was found for them, and how many matches are
/// excellent, normal or bad.
/// </summary>
public class SearchPlaylistResult : ViewModelBase
{
    private bool _isExpanded;
    private bool _isSelected = true;
    private string _summary;
    private string _infoTip;
    private int _excellentCount;
    private int _normalCount;
    private int _badCount;

    public SearchPlaylistResult(string name)
    {
        Name = name;
    }

    public string Name { get; }

    /// <summary>
    /// The transfer's item that was searched.
    /// </summary>
    public TransferViewModels.TransferJobItem Item { get; init; }

    public ObservableCollection<SearchTrackResult> Tracks { get; } = new();

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetProperty(ref _isExpanded, value);
    }

    /// <summary>
    /// Whether the playlist goes with the transfer.
    /// </summary>
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public string Summary
    {
        get => _summary;
        set => SetProperty(ref _summary, value);
    }

    public string InfoTip
    {
        get => _infoTip;
        set => SetProperty(ref _infoTip, value);
    }

    public int ExcellentCount
    {
        get => _excellentCount;
        set => SetProperty(ref _excellentCount, value);
    }

    public int NormalCount
    {
        get => _normalCount;
        set => SetProperty(ref _normalCount, value);
    }

    public int BadCount
    {
        get => _badCount;
        set => SetProperty(ref _badCount, value);
    }
}
