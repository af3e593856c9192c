using IxmeRen.ViewModels.Models.ServicesModels;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// Sonos's panel in the side bar: the speakers found and the one picked (found by Sonos's section).
/// </summary>
public class SonosUserInfo : ViewModelBase
{
    private string _additionalInfo = string.Empty;
    private NamedItem _selectedSpeaker;

    public SonosUserInfo()
    {
        Speakers.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(HasSpeakers));
        SelectSpeakerCommand = ReactiveCommand.Create<NamedItem>(speaker => SelectedSpeaker = speaker);
    }

    public string AdditionalInfo
    {
        get => _additionalInfo;
        set => this.RaiseAndSetIfChanged(ref _additionalInfo, value);
    }

    public ObservableCollection<NamedItem> Speakers { get; } = new();


    public bool HasSpeakers => Speakers.Count > 0;
    public NamedItem SelectedSpeaker
    {
        get => _selectedSpeaker;
        set => this.RaiseAndSetIfChanged(ref _selectedSpeaker, value);
    }

    public ReactiveCommand<NamedItem, Unit> SelectSpeakerCommand { get; }

    public ReactiveCommand<Unit, Unit> LogoutCommand { get; set; }

}
