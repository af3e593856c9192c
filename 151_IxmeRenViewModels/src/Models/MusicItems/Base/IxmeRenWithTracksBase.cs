using System.Collections.ObjectModel;
using System.Linq;
using ReactiveUI;

namespace IxmeRen.ViewModels.Models.MusicItems.Base;

/// <summary>
/// A music item that holds tracks (playlist, album, artist, genre).
/// </summary>
public class IxmeRenWithTracksBase : IxmeRenModelBase
{
    private ObservableCollection<IxmeRenTrack> _allTracks = new();

    public ObservableCollection<IxmeRenTrack> AllTracks
    {
        get => _allTracks;
        set => this.RaiseAndSetIfChanged(ref _allTracks, value ?? new ObservableCollection<IxmeRenTrack>());
    }

    /// <summary>
    /// The tracks under the name the command windows (sort, receipt) read.
    /// </summary>
    public ObservableCollection<IxmeRenTrack> Tracks => AllTracks;

    public bool AllTracksSelected => AllTracks.Count > 0 && AllTracks.All(x => x.IsSelected);
}
