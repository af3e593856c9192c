namespace IxmeRen.ViewModels.Models.Enums;

/// <summary>
/// How a chart of the statistics is drawn.
/// </summary>
public enum PlotType
{
    Bar,
    Pie
}
