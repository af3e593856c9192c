using System;
using IxmeRen.ViewModels.ViewModels.TabViewModels.Base;
using IxmeRen.MessageBoxManager;
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Threading.Tasks;

namespace IxmeRen.ViewModels.ViewModels.TabViewModels;

/// <summary>
/// A tab that shows its sub-tabs as tiles (charts); opening one selects it and reads it the first time (a sub-tab
/// that can't be read shows the error, which is then its empty text).
/// </summary>
public class TilesTabViewModelBase : TabViewModelBase
{
    private TabViewModelBase _openedTab;

    public TilesTabViewModelBase()
    {
        OpenTabCommand = ReactiveCommand.CreateFromTask<TabViewModelBase>(OpenTabAsync);
    }

    public ObservableCollection<TabViewModelBase> Tabs { get; } = new();

    public TabViewModelBase OpenedTab
    {
        get => _openedTab;
        set => this.RaiseAndSetIfChanged(ref _openedTab, value);
    }

    public ReactiveCommand<TabViewModelBase, Unit> OpenTabCommand { get; }

    /// <summary>
    /// Raised as a sub-tab is opened, before it is read (its page shows it loading).
    /// </summary>
    public event Action<TabViewModelBase> TabOpened;

    private async Task OpenTabAsync(TabViewModelBase tab)
    {
        OpenedTab = tab;
        if (tab != null)
        {
            TabOpened?.Invoke(tab);
        }

        if (tab == null || tab.IsLoaded)
        {
            return;
        }

        tab.IsLoading = true;
        try
        {
            await tab.LoadAsync();
            tab.IsLoaded = true;
        }
        catch (Exception exception)
        {
            tab.EmptyText = exception.Message;
            _ = MessageBox.ShowError(exception.Message);
        }
        finally
        {
            tab.IsLoading = false;
        }
    }
}
