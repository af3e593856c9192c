using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Enum;
using IxmeRen.ViewModels.Helper.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;

/// <summary>
/// A chart opened on the charts page: its tracks, read by the chart's reader, with the commands a tab of tracks
/// offers (shown by the section page's "TracksTab" style; the Charts section offers them as a chart opens). A chart
/// of albums or artists without their tracks (Billboard's album and artist charts) shows its albums or artists
/// instead.
/// </summary>
public class ChartTracksTabViewModel : MediaItemsTabViewModel
{
    private readonly Func<Task<ImportedContent>> _read;

    public ChartTracksTabViewModel(string title, Func<Task<ImportedContent>> read = null, string imageUrl = null)
        : base(title, MediaItemKind.Tracks, () => Task.FromResult(Enumerable.Empty<IxmeRenModelBase>()))
    {
        _read = read;
        ImageUrl = imageUrl ?? string.Empty;
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public override async Task LoadAsync()
    {
        var content = _read == null ? new ImportedContent() : await _read();
        var tracks = content.AllTracks.ToList();
        IxmeRenModelBase[] items = tracks.Count > 0 ? Array.Empty<IxmeRenModelBase>()
            : content.Albums.Count > 0 ? content.Albums.ToArray() : content.Artists.ToArray();
        ContentClass = tracks.Count > 0 ? "TracksTab" : content.Albums.Count > 0 ? "AlbumsTab" : "ArtistsTab";
        this.RaisePropertyChanged(nameof(ContentClass));
        this.RaisePropertyChanged(nameof(StyleClass));
        MediaItems = new ObservableCollection<IxmeRenModelBase>(items);
        SelectedPlaylist = tracks.Count > 0 ? tracks.ToIxmeRenPlaylist(Title) : null;
    }

    public override bool IsEmpty => SelectedPlaylist == null ? MediaItems.Count == 0 : Tracks.Count == 0;
}
