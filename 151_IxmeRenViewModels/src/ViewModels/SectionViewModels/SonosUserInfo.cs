using IxmeRen.Lib.Sonos.Models.UPnP.Bodies.Response;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// Sonos's panel in the side bar: the speakers found and the one picked (found by Sonos's section, which reads the one picked).
/// </summary>
public class SonosUserInfo : ViewModelBase
{
    private string _additionalInfo = string.Empty;
    private SonosSpeaker _selectedSpeaker;

    public SonosUserInfo()
    {
        Speakers.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(HasSpeakers));
        SelectSpeakerCommand = ReactiveCommand.Create<SonosSpeaker>(speaker => SelectedSpeaker = speaker);
    }

    public string AdditionalInfo
    {
        get => _additionalInfo;
        set => this.RaiseAndSetIfChanged(ref _additionalInfo, value);
    }

    public ObservableCollection<SonosSpeaker> Speakers { get; } = new();


    public bool HasSpeakers => Speakers.Count > 0;
    public SonosSpeaker SelectedSpeaker
    {
        get => _selectedSpeaker;
        set => this.RaiseAndSetIfChanged(ref _selectedSpeaker, value);
    }

    public ReactiveCommand<SonosSpeaker, Unit> SelectSpeakerCommand { get; }

    public ReactiveCommand<Unit, Unit> LogoutCommand { get; set; }

}
