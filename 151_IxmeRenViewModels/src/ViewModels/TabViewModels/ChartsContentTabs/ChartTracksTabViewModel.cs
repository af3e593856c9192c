using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.ChartsContentTabs;

/// <summary>
/// A chart opened on the charts page: its tracks, with the commands a tab of tracks offers.
/// </summary>
public class ChartTracksTabViewModel : TabWithTracksViewModelBase
{
    public ChartTracksTabViewModel(string title) : base(title, "ChartTracks")
    {
    }
}
