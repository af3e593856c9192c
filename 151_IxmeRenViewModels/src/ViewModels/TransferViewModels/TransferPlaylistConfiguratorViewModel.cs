using System.Threading.Tasks;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.TransferViewModels;

/// <summary>
/// Asks for the title and description of the playlist a transfer creates. The transfer waits on
/// <see cref="Confirmation"/>, which the window completes with the user's answer.
/// </summary>
public class TransferPlaylistConfiguratorViewModel : ViewModelBase
{
    private readonly TaskCompletionSource<bool> _confirmation = new();

    public TransferPlaylistConfiguratorViewModel(IxmeRenPlayList playlist)
    {
        Playlist = playlist;
    }

    /// <summary>
    /// The playlist to create; the window edits its title and description.
    /// </summary>
    public IxmeRenPlayList Playlist { get; }

    /// <summary>
    /// True once the user confirms, false once they cancel.
    /// </summary>
    public Task<bool> Confirmation => _confirmation.Task;

    public ICommand OpenHelpCommand { get; set; }

    public void ConfirmTransfer() => _confirmation.TrySetResult(true);

    public void CancelTransfer() => _confirmation.TrySetResult(false);
}
