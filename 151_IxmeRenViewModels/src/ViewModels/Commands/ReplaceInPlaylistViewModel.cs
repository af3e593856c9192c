using System.Windows.Input;
using IxmeRen.ViewModels.Models.SearchModels;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The replace-in-playlist dialog: the playlists to pick from and the command that replaces the
/// picked playlist's tracks.
/// </summary>
public class ReplaceInPlaylistViewModel : CommandDialogViewModelBase
{
    public ReplaceInPlaylistViewModel(MediaItemsSearcher playlistSearcher)
    {
        PlaylistSearcher = playlistSearcher;
    }

    public MediaItemsSearcher PlaylistSearcher { get; }

    public ICommand ConfirmCommand { get; set; }
}
