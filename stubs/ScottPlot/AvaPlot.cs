// Stand-in for ScottPlot.Avalonia's AvaPlot (ScottPlot 4 API; see Plot.cs). ScottPlot is a plotting renderer,
// not rebuilt here: this control draws its Plot simply with Avalonia's DrawingContext (bars scaled to the
// largest value, pie slices by share, axis captions, the title and a one-line legend).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;
using ScottPlot.Plottable;
using DrawingColor = System.Drawing.Color;

namespace ScottPlot.Avalonia;

public class Configuration
{
    /// <summary>
    /// Pan and Zoom are only stored and never read: this control handles no mouse input, unlike
    /// ScottPlot's AvaPlot, which pans and zooms with the mouse while they are set.
    /// </summary>
    public bool Pan { get; set; } = true;
    public bool Zoom { get; set; } = true;
}

public class AvaPlot : Control
{
    private const double Margin = 40;

    public Plot Plot { get; private set; } = new();
    public Configuration Configuration { get; } = new();

    /// <summary>Starts over with an empty plot.</summary>
    public void Reset() => Reset(new Plot());

    public void Reset(Plot plot)
    {
        Plot = plot ?? new Plot();
        InvalidateVisual();
    }

    public void Refresh() => InvalidateVisual();

    public override void Render(DrawingContext context)
    {
        var bounds = new Rect(Bounds.Size);
        context.FillRectangle(Brush(Plot.FigureBackground), bounds);
        var area = bounds.Deflate(Margin);
        if (area.Width <= 0 || area.Height <= 0)
            return;

        var legend = new List<(string, DrawingColor)>();
        var bars = Plot.Plottables.OfType<BarPlot>().ToList();
        if (bars.Count > 0)
            DrawBars(context, area, bars, legend);
        foreach (var pie in Plot.Plottables.OfType<PiePlot>())
            DrawPie(context, area, pie, legend);

        // No tick marks or tick labels are drawn, and Plot.XTickLabels is never read, unlike
        // ScottPlot, which labels each axis's ticks.
        DrawText(context, Plot.XAxis2.LabelText, Plot.XAxis2, new Point(bounds.Width / 2, 4));
        DrawText(context, Plot.XAxis.LabelText, Plot.XAxis, new Point(bounds.Width / 2, bounds.Height - Margin / 2 - 8));
        DrawText(context, Plot.YAxis.LabelText, Plot.YAxis, new Point(Margin / 2 + 8, bounds.Height / 2), vertical: true);
        if (Plot.CurrentLegend.IsVisible && legend.Count > 0)
            DrawLegend(context, bounds, legend);
    }

    private void DrawBars(DrawingContext context, Rect area, List<BarPlot> bars, List<(string, DrawingColor)> legend)
    {
        context.FillRectangle(Brush(Plot.DataBackground), area);
        var items = bars.SelectMany(b => b.Values.Zip(b.Positions, (v, p) => (Value: v, Position: p, Bar: b))).ToList();
        var max = Math.Max(items.Max(i => i.Value), 0);
        var min = Math.Min(items.Min(i => i.Value), 0);
        var first = items.Min(i => i.Position);
        var slots = items.Max(i => i.Position) - first + 1;
        var slot = area.Width / slots;
        var scale = max - min == 0 ? 0 : area.Height / (max - min);
        var zero = area.Bottom + min * scale;

        if (Plot.GridVisible)
        {
            var gridPen = new Pen(Brush(Plot.GridColor), 0.5);
            for (var i = 0; i <= 4; i++)
            {
                var y = area.Top + area.Height * i / 4;
                context.DrawLine(gridPen, new Point(area.Left, y), new Point(area.Right, y));
            }
        }

        foreach (var item in items)
        {
            var x = area.Left + (item.Position - first) * slot + slot * 0.1;
            var top = zero - Math.Max(item.Value, 0) * scale;
            var height = Math.Abs(item.Value) * scale;
            context.FillRectangle(Brush(item.Bar.FillColor), new Rect(x, top, slot * 0.8, height));
        }

        var axisPen = new Pen(Brush(Plot.XAxis.TickColor), 1);
        context.DrawLine(axisPen, new Point(area.Left, zero), new Point(area.Right, zero));
        context.DrawLine(new Pen(Brush(Plot.YAxis.TickColor), 1), area.TopLeft, area.BottomLeft);
        legend.AddRange(bars.Where(b => b.Label != null).Select(b => (b.Label, b.FillColor)));
    }

    private static void DrawPie(DrawingContext context, Rect area, PiePlot pie, List<(string, DrawingColor)> legend)
    {
        var total = pie.Values.Where(v => v > 0).Sum();
        if (total <= 0)
            return;

        var radius = Math.Min(area.Width, area.Height) / 2;
        var center = area.Center;
        var start = -Math.PI / 2;
        for (var i = 0; i < pie.Values.Length; i++)
        {
            if (pie.Values[i] <= 0)
                continue;

            var sweep = pie.Values[i] / total * 2 * Math.PI;
            var middle = start + sweep / 2;
            var c = pie.Explode ? center + new Point(Math.Cos(middle) * radius * 0.05, Math.Sin(middle) * radius * 0.05) : center;
            var r = pie.Explode ? radius * 0.95 : radius;
            var brush = Brush(pie.SliceFillColors[i]);
            if (sweep >= 2 * Math.PI - 1e-9)
            {
                context.DrawEllipse(brush, null, c, r, r);
            }
            else
            {
                var geometry = new StreamGeometry();
                using (var ctx = geometry.Open())
                {
                    ctx.BeginFigure(c, true);
                    ctx.LineTo(c + new Point(Math.Cos(start) * r, Math.Sin(start) * r));
                    ctx.ArcTo(c + new Point(Math.Cos(start + sweep) * r, Math.Sin(start + sweep) * r), new Size(r, r), 0,
                        sweep > Math.PI, SweepDirection.Clockwise);
                    ctx.EndFigure(true);
                }

                context.DrawGeometry(brush, null, geometry);
            }

            if (pie.SliceLabels != null && i < pie.SliceLabels.Length)
                legend.Add((pie.SliceLabels[i], pie.SliceFillColors[i]));
            start += sweep;
        }
    }

    private void DrawLegend(DrawingContext context, Rect bounds, List<(string Label, DrawingColor Color)> legend)
    {
        var style = Plot.CurrentLegend;
        var texts = legend.Select(l => Text(l.Label, style.FontColor, Math.Min(style.FontSize, 14), style.FontBold)).ToList();
        var width = texts.Sum(t => t.Width + 22) + 8;
        var height = texts.Max(t => t.Height) + 8;
        // The legend always sits centred across the top or the bottom, unlike ScottPlot, which
        // puts it where Location names. Only the Upper alignments lift it to the top; all others,
        // the Middle ones included, put it at the bottom.
        var upper = style.Location is Alignment.UpperLeft or Alignment.UpperCenter or Alignment.UpperRight;
        var box = new Rect((bounds.Width - width) / 2, upper ? Margin / 2 + 16 : bounds.Height - height - 2, width, height);
        context.DrawRectangle(Brush(style.FillColor), new Pen(Brush(style.OutlineColor), 1), box);
        var x = box.X + 6;
        for (var i = 0; i < texts.Count; i++)
        {
            context.FillRectangle(Brush(legend[i].Color), new Rect(x, box.Y + (height - 10) / 2, 10, 10));
            context.DrawText(texts[i], new Point(x + 14, box.Y + 4));
            x += texts[i].Width + 22;
        }
    }

    private static void DrawText(DrawingContext context, string text, Renderable.Axis axis, Point anchor, bool vertical = false)
    {
        if (string.IsNullOrEmpty(text))
            return;

        var formatted = Text(text, axis.LabelColor, axis.LabelSize, axis.LabelBold);
        if (!vertical)
        {
            context.DrawText(formatted, new Point(anchor.X - formatted.Width / 2, anchor.Y));
            return;
        }

        using (context.PushTransform(Matrix.CreateRotation(-Math.PI / 2) * Matrix.CreateTranslation(anchor.X - formatted.Height / 2, anchor.Y)))
            context.DrawText(formatted, new Point(-formatted.Width / 2, 0));
    }

    private static FormattedText Text(string text, DrawingColor color, double size, bool bold) =>
        new(text ?? string.Empty, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
            new Typeface(FontFamily.Default, FontStyle.Normal, bold ? FontWeight.Bold : FontWeight.Normal), size, Brush(color));

    private static IBrush Brush(DrawingColor color) =>
        new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
}
