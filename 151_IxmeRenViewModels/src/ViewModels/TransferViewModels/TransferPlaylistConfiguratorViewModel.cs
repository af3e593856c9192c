using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// Asks for the title and description of the playlist a transfer creates. The transfer awaits
/// <see cref="ConfigureAsync"/>, which the window completes with the user's answer.
/// </summary>
public class TransferPlaylistConfiguratorViewModel : ViewModelBase
{
    private TaskCompletionSource<bool> _confirmation = new();
    private IxmeRenPlayList _playlist = new();

    /// <summary>
    /// The playlist to create; the window edits its title and description.
    /// </summary>
    public IxmeRenPlayList Playlist
    {
        get => _playlist;
        private set => SetProperty(ref _playlist, value);
    }

    public ICommand OpenHelpCommand { get; set; }

    /// <summary>
    /// Shows <paramref name="playlist"/> for editing; true once the user confirms, false once they
    /// cancel.
    /// </summary>
    public Task<bool> ConfigureAsync(IxmeRenPlayList playlist)
    {
        _confirmation.TrySetResult(false);
        _confirmation = new TaskCompletionSource<bool>();
        Playlist = playlist;
        return _confirmation.Task;
    }

    public void ConfirmTransfer() => _confirmation.TrySetResult(true);

    public void CancelTransfer() => _confirmation.TrySetResult(false);
}
