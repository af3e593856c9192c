using System.Collections.ObjectModel;
using System.Windows.Input;

namespace IxmeRen.ViewModels.ViewModels.TransferResult;

/// <summary>
/// Picks the tracks of a transfer result that go into its export. The window closes once
/// <see cref="IsExported"/> turns true.
/// </summary>
public class ExportTransferResultConfiguratorViewModel : ViewModelBase
{
    private string _searchText = string.Empty;
    private bool _isExported;
    private string _statusMessage;

    public string SearchText
    {
        get => _searchText;
        set => SetProperty(ref _searchText, value);
    }

    public string SearchWatermark { get; set; }

    public ObservableCollection<ExportPlaylistViewModel> Playlists { get; } = new();

    public bool IsExported
    {
        get => _isExported;
        set => SetProperty(ref _isExported, value);
    }

    /// <summary>
    /// Shown under the buttons when set, e.g. why the export failed.
    /// </summary>
    public string StatusMessage
    {
        get => _statusMessage;
        set => SetProperty(ref _statusMessage, value);
    }

    public ICommand ExportCommand { get; set; }
}
