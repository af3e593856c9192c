using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;
using IxmeRen.ViewModels.ViewModels;
using IxmeRen.ViewModels.ViewModels.Commands;

namespace IxmeRen.Views.ViewModels;

/// <summary>
/// The edit-track dialog: the track's title, artist and album, and the command that saves them.
/// </summary>
public class EditTrackViewModel : CommandDialogViewModelBase
{
    public EditTrackViewModel(IxmeRenTrack track)
    {
        Track = track;
    }

    public IxmeRenTrack Track { get; }

    public ICommand SaveCommand { get; set; }
}
