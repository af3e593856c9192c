using System.Windows.Input;
using IxmeRen.ViewModels.Models.SearchModels;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// The add-to-playlist dialog: the user's playlists to pick from and the command that adds the
/// chosen items to the picked one.
/// </summary>
public class AddToPlaylistViewModel : CommandDialogViewModelBase
{
    public AddToPlaylistViewModel(MediaItemsSearcher playlistSearcher)
    {
        PlaylistSearcher = playlistSearcher;
    }

    public MediaItemsSearcher PlaylistSearcher { get; }

    public ICommand AddToPlaylistCommand { get; set; }
}
