/*
 * Draws a pie chart from a plot model, using its keys as slice labels and its values as slice
 * sizes, and shows the title as the top axis label in the caption color.
 */
using ScottPlot;
using Avalonia.Markup.Xaml;
using System.Linq;
using IxmeRen.Views.Controls.Base;
using IxmeRen.ViewModels.Models.ServicesModels;
using ScottPlot.Palettes;

namespace IxmeRen.Views.Controls;

public partial class PiePlotControl : PlotUserControlBase
{
    public PiePlotControl()
    {
        InitializeComponent(true);
        LegendAlignment = Alignment.LowerCenter;
    }

    protected override Plot CreatePlot(IxmeRenPlot plot)
    {
        Plot mainPlot = GetInitialPlotInstance();
        mainPlot.Palette = new Microcharts();
        ScottPlot.Plottable.PiePlot pie = mainPlot.AddPie(plot.PlotData.Values.ToArray(), true);
        // Labels are matched to slices by position.
        pie.SliceLabels = plot.PlotData.Keys.ToArray();
        pie.Explode = true;

        return mainPlot;
    }

    protected override void UpdateCaptionsColors(Plot avaPlot)
    {
        // With no caption color set, the title is left unchanged and the plot is not redrawn.
        if (CaptionsColor is null)
            return;

        avaPlot.XAxis2.Label(Title, CaptionsDrawingColor, 18, true);

        AvaPlot.Reset(avaPlot);
        AvaPlot.Refresh();
    }
}
