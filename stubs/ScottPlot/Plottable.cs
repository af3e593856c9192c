// Stand-in for ScottPlot 4's bar and pie plottables (see Plot.cs): the data that AvaPlot draws.
using System.Drawing;

namespace ScottPlot.Plottable;

public interface IPlottable
{
}

public class BarPlot : IPlottable
{
    public BarPlot(double[] values, double[] positions, Color color)
    {
        Values = values;
        Positions = positions;
        FillColor = color;
    }

    public double[] Values { get; }
    public double[] Positions { get; }
    public Color FillColor { get; set; }
    /// <summary>The bar's name in the legend.</summary>
    public string Label { get; set; }
}

public class PiePlot : IPlottable
{
    public PiePlot(double[] values, IPalette palette)
    {
        Values = values;
        SliceFillColors = new Color[values.Length];
        for (var i = 0; i < values.Length; i++)
            SliceFillColors[i] = palette.GetColor(i);
    }

    public double[] Values { get; }
    public Color[] SliceFillColors { get; }
    /// <summary>The slices' names in the legend.</summary>
    public string[] SliceLabels { get; set; }
    /// <summary>Draws the slices a little apart from the centre.</summary>
    public bool Explode { get; set; }
}
