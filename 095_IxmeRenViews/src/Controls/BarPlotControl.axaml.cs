/*
 * Draws a bar chart with one bar per plot data entry, labelled by its key for the legend, and when
 * a caption colour is set it recolours labels, axes and grid and reloads the control.
 */
using System;
using System.Linq;
using Avalonia.Controls;
using IxmeRen.ViewModels.Models.ServicesModels;
using IxmeRen.Views.Controls.Base;
using ScottPlot;
using ScottPlot.Avalonia;

namespace IxmeRen.Views.Controls;

public partial class BarPlotControl : PlotUserControlBase
{
    public BarPlotControl()
    {
        InitializeComponent();
        LegendAlignment = Alignment.UpperCenter;
    }

    protected override Plot CreatePlot(IxmeRenPlot plot)
    {
        var avaPlot = GetInitialPlotInstance();

        avaPlot.Palette = new ScottPlot.Palettes.Microcharts();
            
        foreach (var plotData in plot.PlotData)
        {
            // The x position is the entry's index in key order, so for keys A, B, C the bar for B
            // sits at x = 1.
            var i = plot.PlotData.Keys.ToList().IndexOf(plotData.Key);
            var bar = avaPlot.AddBar(new [] {plotData.Value}, new double[] {i}, color: null);
            bar.Label = plotData.Key;
        }

        // No x tick labels are drawn, so the legend tells the bars apart.
        avaPlot.XTicks(Array.Empty<string>());
        avaPlot.YAxis.Label(plot.YLabel, bold: true);
        avaPlot.XAxis.Label(plot.XLabel, bold: true);
            
        return avaPlot;
    }

    protected override void UpdateCaptionsColors(Plot avaPlot)
    {
        // Without a caption colour the plot keeps its default colours and is not reloaded.
        if (CaptionsColor == null)
        {
            return;
        }
            
        avaPlot.YAxis.Label(color: CaptionsDrawingColor);
        avaPlot.XAxis.Label(color: CaptionsDrawingColor);
        avaPlot.Grid(color: CaptionsDrawingColor);
            
        foreach (var axis in avaPlot.GetSettings(true).Axes)
        {
            axis.Color(CaptionsDrawingColor);
        }

        // The title is drawn as the label of the top axis.
        avaPlot.XAxis2.Label(Title, CaptionsDrawingColor, size: 18, bold: true);

        // The recoloured plot is loaded into the control before the redraw.
        AvaPlot.Reset(avaPlot);
        AvaPlot.Refresh();
    }
}
