using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The explore page: sections and songs to discover (logic: a later issue).
/// </summary>
public class ExploreViewModel : ViewModelBase
{
    public ExploreViewModel()
    {
        SelectService = ReactiveCommand.Create<ChartsServiceViewModel>(_ => { });
        BackToMainMenu = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateToStartPage());
    }

    public string Name { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

    public ObservableCollection<ChartsServiceViewModel> SectionWidgetList { get; } = new();

    public ObservableCollection<IxmeRen.ViewModels.Models.MusicItems.IxmeRenTrack> SongWidgetList { get; } = new();

    public ReactiveCommand<ChartsServiceViewModel, Unit> SelectService { get; }

    public ReactiveCommand<Unit, Unit> BackToMainMenu { get; }

}
