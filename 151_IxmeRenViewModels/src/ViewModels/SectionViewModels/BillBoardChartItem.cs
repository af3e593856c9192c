using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A Billboard chart that the page offers.
/// </summary>
public class BillBoardChartItem
{
    public string Name { get; set; } = string.Empty;

    public string ImageUrl { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

}
