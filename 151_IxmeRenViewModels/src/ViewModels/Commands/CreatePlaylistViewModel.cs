using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The create-playlist dialog: the new playlist's title and description, and the command that creates it.
/// </summary>
public class CreatePlaylistViewModel : CommandDialogViewModelBase
{
    public CreatePlaylistViewModel(IxmeRenPlayList playlist)
    {
        Playlist = playlist;
    }

    public IxmeRenPlayList Playlist { get; }

    public ICommand ConfirmCommand { get; set; }
}
