// Stand-in for ScottPlot 4's palettes (see Plot.cs): the Microcharts palette the plot controls pick, a
// set of flat colours taken in turn.
using System.Drawing;

namespace ScottPlot.Palettes;

public class Microcharts : IPalette
{
    private static readonly Color[] Colors =
    {
        Color.FromArgb(0x26, 0x6D, 0xD3), Color.FromArgb(0xF2, 0x8C, 0x28), Color.FromArgb(0x3B, 0xB2, 0x73),
        Color.FromArgb(0xE0, 0x4F, 0x5F), Color.FromArgb(0x8E, 0x5E, 0xD8), Color.FromArgb(0x2C, 0xB5, 0xC4),
        Color.FromArgb(0xF5, 0xC2, 0x3B), Color.FromArgb(0x7A, 0x86, 0x99)
    };

    public Color GetColor(int index) => Colors[((index % Colors.Length) + Colors.Length) % Colors.Length];
}
