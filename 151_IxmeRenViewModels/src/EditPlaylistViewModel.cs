using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Commands;

namespace IxmeRen.ViewModels;

/// <summary>
/// The edit-playlist dialog: the playlist's title, description, cover and visibility, the command
/// that picks a new cover and the one that saves.
/// </summary>
public class EditPlaylistViewModel : CommandDialogViewModelBase
{
    private bool _isUpdateEnabled;

    public EditPlaylistViewModel(IxmeRenPlayList playlist, MusicServiceModel service)
    {
        Playlist = playlist;
        Service = service;
    }

    public IxmeRenPlayList Playlist { get; }

    public MusicServiceModel Service { get; }

    /// <summary>
    /// Whether the service lets the cover be changed.
    /// </summary>
    public bool IsUpdateEnabled
    {
        get => _isUpdateEnabled;
        set => SetProperty(ref _isUpdateEnabled, value);
    }

    public ICommand UpdateCommand { get; set; }

    public ICommand ConfirmCommand { get; set; }
}
