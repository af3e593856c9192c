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
    private string _chartsServiceImage = string.Empty;
    private IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs.ChartTracksTabViewModel _selectedChartTab;

    public ChartsViewModel()
    {
        SelectService = ReactiveCommand.Create<ChartsServiceViewModel>(service => { SelectedChartsService = service; ChartsServiceImage = service?.Image ?? string.Empty; });
    }

    public ObservableCollection<ChartsServiceViewModel> ChartsServices { get; } = new();

    public ChartsServiceViewModel SelectedChartsService
    {
        get => _selectedChartsService;
        set => this.RaiseAndSetIfChanged(ref _selectedChartsService, value);
    }

    public string ChartsServiceImage
    {
        get => _chartsServiceImage;
        set => this.RaiseAndSetIfChanged(ref _chartsServiceImage, value);
    }

    public ReactiveCommand<ChartsServiceViewModel, Unit> SelectService { get; }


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
