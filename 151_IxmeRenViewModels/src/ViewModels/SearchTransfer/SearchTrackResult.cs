using System.Collections.ObjectModel;
using Avalonia.Media;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.SearchTransfer;

/// <summary>
/// One source track of a searched playlist with the track found for it and the other candidates;
/// the foregrounds colour each found value by how well it matches.
/// </summary>
public class SearchTrackResult : ViewModelBase
{
    private bool _isSelected = true;
    private IxmeRenTrack _foundTrack;
    private IBrush _titleForeground;
    private IBrush _artistForeground;
    private IBrush _albumForeground;

    public SearchTrackResult(int number, IxmeRenTrack sourceTrack)
    {
        Number = number;
        SourceTrack = sourceTrack;
    }

    /// <summary>
    /// Position of the track in its playlist, from 1.
    /// </summary>
    public int Number { get; }

    public IxmeRenTrack SourceTrack { get; }

    /// <summary>
    /// The transfer's match of the track.
    /// </summary>
    public MatchViewModels.TrackMatchResult Match { get; init; }

    public IxmeRenTrack FoundTrack
    {
        get => _foundTrack;
        set => SetProperty(ref _foundTrack, value);
    }

    public ObservableCollection<SearchTrackResult> Alternatives { get; } = new();

    /// <summary>
    /// Whether the track goes with the transfer.
    /// </summary>
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public IBrush TitleForeground
    {
        get => _titleForeground;
        set => SetProperty(ref _titleForeground, value);
    }

    public IBrush ArtistForeground
    {
        get => _artistForeground;
        set => SetProperty(ref _artistForeground, value);
    }

    public IBrush AlbumForeground
    {
        get => _albumForeground;
        set => SetProperty(ref _albumForeground, value);
    }
}
