using System.Collections.ObjectModel;
using IxmeRen.ViewModels.ViewModels.CommonViewModels;

namespace IxmeRen.ViewModels.ViewModels.TransferResult;

/// <summary>
/// One group of the transfer result in the export configurator, with its tracks to tick.
/// </summary>
public class ExportPlaylistViewModel : ViewModelBase
{
    public ExportPlaylistViewModel(ResultSegmentViewModel playlist)
    {
        Playlist = playlist;
        foreach (var track in playlist.Tracks)
        {
            Tracks.Add(new ExportTrackViewModel(track.Title, track.Artist));
        }
    }

    /// <summary>
    /// The result group; its title heads the expander, which opens and closes with it.
    /// </summary>
    public ResultSegmentViewModel Playlist { get; }

    public ObservableCollection<ExportTrackViewModel> Tracks { get; } = new();

    public string TracksCount => Tracks.Count.ToString();
}
