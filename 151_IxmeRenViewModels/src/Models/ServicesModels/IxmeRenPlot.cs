using IxmeRen.ViewModels.Models.Enums;
using ReactiveUI;
using System.Collections.Generic;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// A chart of the statistics: values by caption, and the axis labels.
/// </summary>
public class IxmeRenPlot
{
    public string Title { get; set; } = string.Empty;

    public Dictionary<string, double> PlotData { get; set; } = new();

    public string XLabel { get; set; } = string.Empty;

    public string YLabel { get; set; } = string.Empty;

    public PlotType PlotType { get; set; }

}
