using ReactiveUI;
using System.Collections.ObjectModel;
using IxmeRen.ViewModels.ViewModels.TabViewModels;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels.Base;

/// <summary>
/// A statistics tab: its sub-tabs and the tiles of figures above and below them (logic: stats issue).
/// </summary>
public class StatsViewModelBase : TabViewModelBase
{
    public StatsViewModelBase()
    {
        TopTileCommand = ReactiveCommand.Create<StatsTile>(_ => { });
        BottomTileCommand = ReactiveCommand.Create<StatsTile>(_ => { });
    }

    public TabNavigationViewModel TabNavigation { get; } = new();

    public ObservableCollection<StatsTile> TopTiles { get; } = new();

    public ObservableCollection<StatsTile> BottomTiles { get; } = new();

    public ReactiveCommand<StatsTile, Unit> TopTileCommand { get; }

    public ReactiveCommand<StatsTile, Unit> BottomTileCommand { get; }

}
