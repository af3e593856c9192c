using IxmeRen.ViewModels.Models.ServicesModels;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A statistics tab that shows a chart (logic: stats issue).
/// </summary>
public class StatsPlotContentTab : Base.TabViewModelBase
{
    private IxmeRenPlot _plot;

    public IxmeRenPlot Plot
    {
        get => _plot;
        set => this.RaiseAndSetIfChanged(ref _plot, value);
    }

    public bool IsPlotVisible => Plot?.PlotData?.Count > 0;
}
