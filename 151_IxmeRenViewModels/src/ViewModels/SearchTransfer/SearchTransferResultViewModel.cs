using System.Collections.ObjectModel;
using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.SearchTransfer;

/// <summary>
/// The searched playlists and the commands of each: search similar, transfer the found tracks, or
/// transfer the alternatives. Each command takes the <see cref="SearchPlaylistResult"/>.
/// </summary>
public class SearchTransferResultViewModel : ViewModelBase
{
    public ObservableCollection<SearchPlaylistResult> Playlists { get; } = new();

    public ICommand SearchSimilarCommand { get; set; }

    public ICommand TransferCommand { get; set; }

    public ICommand TransferAlternativeCommand { get; set; }
}
