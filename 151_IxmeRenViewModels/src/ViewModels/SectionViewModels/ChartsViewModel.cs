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

}
