using IxmeRen.ViewModels.Models.Enums;
using IxmeRen.ViewModels.Models.ServicesModels;
using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A statistics tab that shows a chart: a bar plot ("BarPlotTab") or a pie plot ("PiePlotTab").
/// </summary>
public class StatsPlotContentTab : Base.TabViewModelBase
{
    private IxmeRenPlot _plot;

    public StatsPlotContentTab(string title, PlotType plotType) : base(title, plotType + "PlotTab")
    {
        PlotType = plotType;
    }

    public PlotType PlotType { get; }

    public IxmeRenPlot Plot
    {
        get => _plot;
        set
        {
            this.RaiseAndSetIfChanged(ref _plot, value);
            this.RaisePropertyChanged(nameof(IsPlotVisible));
            this.RaisePropertyChanged(nameof(IsEmpty));
        }
    }

    public bool IsPlotVisible => Plot?.PlotData?.Count > 0;

    public override bool IsEmpty => !IsPlotVisible;
}
