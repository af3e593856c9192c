using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;

/// <summary>
/// The page where the user picks the Sonos speaker that a transfer writes to.
/// </summary>
public class SelectSonosSpeakerViewModel : SelectPageViewModelBase<SonosSpeaker>
{
    public SelectSonosSpeakerViewModel()
    {
        this.WhenAnyValue(x => x.SelectedItem).Subscribe(_ => this.RaisePropertyChanged(nameof(SelectedSpeaker)));
    }

    public ObservableCollection<SonosSpeaker> Speakers => Items;

    public SonosSpeaker SelectedSpeaker
    {
        get => SelectedItem;
        set => SelectedItem = value;
    }

    public ReactiveCommand<Unit, Unit> SelectSpeakerCommand => ContinueCommand;
}
