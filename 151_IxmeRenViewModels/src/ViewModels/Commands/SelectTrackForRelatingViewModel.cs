using System.Collections.ObjectModel;
using System.Windows.Input;
using IxmeRen.ViewModels.Models.MusicItems;

namespace IxmeRen.ViewModels.ViewModels.Commands;

/// <summary>
/// Picks the track that related tracks are looked up for.
/// </summary>
public class SelectTrackForRelatingViewModel : CommandDialogViewModelBase
{
    private IxmeRenTrack _selectedTrack;

    public ObservableCollection<IxmeRenTrack> Tracks { get; } = new();

    public IxmeRenTrack SelectedTrack
    {
        get => _selectedTrack;
        set => SetProperty(ref _selectedTrack, value);
    }

    public ICommand ConfirmCommand { get; set; }
}
