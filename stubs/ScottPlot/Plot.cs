// Stand-in for ScottPlot 4 (the served ScottPlot 5 has another API and is built for another Avalonia): the
// members of Plot that the plot controls call. Plot holds the bars, pie and captions; the AvaPlot stand-in
// draws them simply with Avalonia's DrawingContext (ScottPlot is a plotting renderer, not rebuilt here).
using System.Collections.Generic;
using System.Drawing;
using ScottPlot.Plottable;
using ScottPlot.Renderable;

namespace ScottPlot;

public enum Alignment
{
    UpperLeft,
    UpperCenter,
    UpperRight,
    MiddleLeft,
    MiddleCenter,
    MiddleRight,
    LowerLeft,
    LowerCenter,
    LowerRight
}

public interface IPalette
{
    Color GetColor(int index);
}

public class Settings
{
    public List<Axis> Axes { get; } = new();
}

public class Plot
{
    private readonly Settings _settings = new();

    public Plot(int width = 800, int height = 600)
    {
        Width = width;
        Height = height;
        XAxis = new Axis();
        YAxis = new Axis();
        XAxis2 = new Axis();
        _settings.Axes.AddRange(new[] { XAxis, YAxis, XAxis2 });
    }

    public int Width { get; }
    public int Height { get; }
    public Axis XAxis { get; }
    public Axis YAxis { get; }
    /// <summary>The top axis; its label is the plot's title.</summary>
    public Axis XAxis2 { get; }
    public IPalette Palette { get; set; } = new Palettes.Microcharts();
    public List<IPlottable> Plottables { get; } = new();
    public Legend CurrentLegend { get; } = new();
    public Color FigureBackground { get; private set; } = Color.White;
    public Color DataBackground { get; private set; } = Color.White;
    public bool GridVisible { get; private set; } = true;
    public Color GridColor { get; private set; } = Color.LightGray;
    public string[] XTickLabels { get; private set; }

    public void Style(Color? figureBackground = null, Color? dataBackground = null)
    {
        FigureBackground = figureBackground ?? FigureBackground;
        DataBackground = dataBackground ?? DataBackground;
    }

    public Legend Legend(bool enable = true, Alignment? location = null)
    {
        CurrentLegend.IsVisible = enable;
        if (location.HasValue)
            CurrentLegend.Location = location.Value;
        return CurrentLegend;
    }

    public BarPlot AddBar(double[] values, double[] positions, Color? color = null)
    {
        var bar = new BarPlot(values, positions, color ?? Palette.GetColor(Plottables.Count));
        Plottables.Add(bar);
        return bar;
    }

    public PiePlot AddPie(double[] values, bool hideGridAndFrame = true)
    {
        var pie = new PiePlot(values, Palette);
        Plottables.Add(pie);
        if (hideGridAndFrame)
            GridVisible = false;
        return pie;
    }

    public void XTicks(string[] labels) => XTickLabels = labels;

    public void Grid(bool? enable = null, Color? color = null)
    {
        GridVisible = enable ?? GridVisible;
        GridColor = color ?? GridColor;
    }

    public Settings GetSettings(bool showWarning = true) => _settings;
}
