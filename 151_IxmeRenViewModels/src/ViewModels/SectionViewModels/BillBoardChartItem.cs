using IxmeRen.Lib.BillboardUrl.Enums;
using IxmeRen.ViewModels.Enum;

namespace IxmeRen.ViewModels.ViewModels.SectionViewModels;

/// <summary>
/// A Billboard chart that the page offers: its page, its row (the tab type) and what its rows are (songs,
/// albums or artists).
/// </summary>
public class BillBoardChartItem
{
    public string Name { get; set; } = string.Empty;

    public string ImageUrl { get; set; } = string.Empty;

    public string Url { get; set; } = string.Empty;

    public TabType TabType { get; set; }

    public MediaItemKind Kind { get; set; } = MediaItemKind.Tracks;

}
