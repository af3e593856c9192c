using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.TabViewModels;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

/// <summary>
/// A statistics tab: its sub-tabs and the tiles of figures above and below them. A tile opens what it stands
/// for: its plot, which the plot page shows (the plot page holds the sub-tabs as <see cref="TabHolder"/>), or
/// the page it names.
/// </summary>
public class StatsViewModelBase : TabViewModelBase
{
    public StatsViewModelBase(string title = null) : base(title ?? AppTabs.Stats, "StatsTab")
    {
        TopTileCommand = ReactiveCommand.CreateFromTask<StatsTile>(OpenTileAsync);
        BottomTileCommand = ReactiveCommand.CreateFromTask<StatsTile>(OpenTileAsync);
    }

    public TabNavigationViewModel TabNavigation { get; } = new();

    /// <summary>
    /// The sub-tabs, as the plot page reads them.
    /// </summary>
    public TabNavigationViewModel TabHolder => TabNavigation;

    public ObservableCollection<StatsTile> TopTiles { get; } = new();

    public ObservableCollection<StatsTile> BottomTiles { get; } = new();

    public ReactiveCommand<StatsTile, Unit> TopTileCommand { get; }

    public ReactiveCommand<StatsTile, Unit> BottomTileCommand { get; }

    private async Task OpenTileAsync(StatsTile tile)
    {
        var pages = GlobalContainer.NavigationContainer?.MainPage?.PagesNavigation;
        if (tile?.Tab != null)
        {
            await TabNavigation.SelectTabCommand.Execute(tile.Tab);
            pages?.NavigateTo("PlotTab");
        }
        else if (!string.IsNullOrEmpty(tile?.PageKey))
        {
            pages?.NavigateTo(tile.PageKey);
        }
    }
}
