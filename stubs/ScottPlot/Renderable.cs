// Stand-in for ScottPlot 4's axes and legend (see Plot.cs): the captions and colours that AvaPlot draws.
using System.Drawing;

namespace ScottPlot.Renderable;

public class Axis
{
    public string LabelText { get; private set; }
    public Color LabelColor { get; private set; } = System.Drawing.Color.Black;
    public float LabelSize { get; private set; } = 16;
    public bool LabelBold { get; private set; }
    public Color TickColor { get; private set; } = System.Drawing.Color.Black;

    public void Label(string label = null, System.Drawing.Color? color = null, float? size = null, bool? bold = null)
    {
        LabelText = label ?? LabelText;
        LabelColor = color ?? LabelColor;
        LabelSize = size ?? LabelSize;
        LabelBold = bold ?? LabelBold;
    }

    /// <summary>
    /// Only the tick colour changes here, while ScottPlot's Axis.Color also recolours the axis
    /// label.
    /// </summary>
    public void Color(Color color) => TickColor = color;
}

public class Legend
{
    public bool IsVisible { get; set; }
    public Alignment Location { get; set; } = Alignment.LowerRight;
    public Color FillColor { get; set; } = System.Drawing.Color.White;
    public Color FontColor { get; set; } = System.Drawing.Color.Black;
    public Color OutlineColor { get; set; } = System.Drawing.Color.Black;
    public bool FontBold { get; set; }
    public float FontSize { get; set; } = 14;
}
