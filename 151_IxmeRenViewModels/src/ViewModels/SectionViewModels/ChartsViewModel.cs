using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// The charts page: the chart sources, and the one the user picked (reading a chart belongs to the charts job).
/// </summary>
public class ChartsViewModel : ViewModelBase
{
    private ChartsServiceViewModel _selectedChartsService;
    private IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs.ChartTracksTabViewModel _selectedChartTab;

    public ChartsViewModel()
    {
        SelectService = ReactiveCommand.Create<ChartsServiceViewModel>(service => SelectedChartsService = service);
        BackCommand = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
        // Loading a source's image as its tile is shown belongs to the charts job.
        ChartsServiceImage = ReactiveCommand.Create<ChartsServiceViewModel>(_ => { });
    }

    public ObservableCollection<ChartsServiceViewModel> ChartsServices { get; } = new();

    public ChartsServiceViewModel SelectedChartsService
    {
        get => _selectedChartsService;
        set => this.RaiseAndSetIfChanged(ref _selectedChartsService, value);
    }

    /// <summary>
    /// Run as a source's tile image is initialized, with the source.
    /// </summary>
    public ReactiveCommand<ChartsServiceViewModel, Unit> ChartsServiceImage { get; }

    public ReactiveCommand<ChartsServiceViewModel, Unit> SelectService { get; }

    public ReactiveCommand<Unit, Unit> BackCommand { get; }


    /// <summary>
    /// The charts of the picked source, as tiles.
    /// </summary>
    public IxmeRen.ViewModels.ViewModels.TabViewModels.TilesTabViewModelBase ChartsTab { get; } = new();

    /// <summary>
    /// The chart opened from the tiles.
    /// </summary>
    public IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs.ChartTracksTabViewModel SelectedChartTab
    {
        get => _selectedChartTab;
        set => this.RaiseAndSetIfChanged(ref _selectedChartTab, value);
    }
}
