using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TransferResult;

/// <summary>
/// One group of the transfer result in the export configurator, with its tracks to tick.
/// </summary>
public class ExportPlaylistViewModel : ViewModelBase
{
    private readonly List<ExportTrackViewModel> _all;

    public ExportPlaylistViewModel(ResultSegmentViewModel playlist)
    {
        Playlist = playlist;
        _all = playlist.Tracks.Select(x => new ExportTrackViewModel(x)).ToList();
        Filter(string.Empty);
    }

    /// <summary>
    /// The result group; its title heads the expander, which opens and closes with it.
    /// </summary>
    public ResultSegmentViewModel Playlist { get; }

    public ObservableCollection<ExportTrackViewModel> Tracks { get; } = new();

    /// <summary>
    /// Every track of the group, shown or not.
    /// </summary>
    public IReadOnlyList<ExportTrackViewModel> AllTracks => _all;

    public string TracksCount => Tracks.Count.ToString();

    /// <summary>
    /// Shows the tracks whose title or artist holds the text.
    /// </summary>
    public void Filter(string text)
    {
        Tracks.Clear();
        foreach (var track in _all.Where(x => string.IsNullOrWhiteSpace(text) ||
                                              x.Title.Contains(text.Trim(), StringComparison.OrdinalIgnoreCase) ||
                                              x.Artist.Name.Contains(text.Trim(), StringComparison.OrdinalIgnoreCase)))
        {
            Tracks.Add(track);
        }

        this.RaisePropertyChanged(nameof(TracksCount));
    }
}
