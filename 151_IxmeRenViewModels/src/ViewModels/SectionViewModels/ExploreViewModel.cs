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
        SelectService = ReactiveCommand.Create<ExploreWidget>(_ => { });
        BackToMainMenu = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation.NavigateToStartPage());
    }

    public string Name { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

    public ObservableCollection<ExploreWidget> SectionWidgetList { get; } = new();

    public ObservableCollection<ExploreWidget> SongWidgetList { get; } = new();

    public ReactiveCommand<ExploreWidget, Unit> SelectService { get; }

    public ReactiveCommand<Unit, Unit> BackToMainMenu { get; }

}
