using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Commands;

namespace IxmeRen.ViewModels.Commands;

/// <summary>
/// The edit-album dialog: the album's title and cover, the command that picks a new cover and the
/// one that saves.
/// </summary>
public class EditAlbumViewModel : CommandDialogViewModelBase
{
    private bool _canUpdate;

    public EditAlbumViewModel(IxmeRenAlbum album, MusicServiceModel service)
    {
        Album = album;
        Service = service;
    }

    public IxmeRenAlbum Album { get; }

    public MusicServiceModel Service { get; }

    /// <summary>
    /// Whether the service lets the cover be changed.
    /// </summary>
    public bool CanUpdate
    {
        get => _canUpdate;
        set => SetProperty(ref _canUpdate, value);
    }

    public ICommand UpdateCommand { get; set; }

    public ICommand ConfirmCommand { get; set; }
}
