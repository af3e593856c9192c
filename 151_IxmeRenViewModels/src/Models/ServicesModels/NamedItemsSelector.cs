/*
 * Keeps a drop-down's items and the picked one; Accounts, SelectedServer and SelectedAccount only
 * alias Items and SelectedItem, so one selector serves either servers or accounts.
 */
using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.Models.ServicesModels;

/// <summary>
/// The items of a drop-down and the one picked; the service's section fills it and reloads it.
/// </summary>
public class NamedItemsSelector : ReactiveObject
{
    private NamedItem _selectedItem;
    private bool _isLoading;

    public NamedItemsSelector()
    {
        // HasServers and HasMultipleAccounts are worked out from Items, so each change to the
        // collection announces both again.
        Items.CollectionChanged += (_, _) =>
        {
            this.RaisePropertyChanged(nameof(HasServers));
            this.RaisePropertyChanged(nameof(HasMultipleAccounts));
        };
    }

    public ObservableCollection<NamedItem> Items { get; } = new();

    public ObservableCollection<NamedItem> Accounts => Items;
    public NamedItem SelectedItem
    {
        get => _selectedItem;
        set
        {
            // The aliases read SelectedItem, so their bindings refresh only through these extra
            // notices.
            this.RaiseAndSetIfChanged(ref _selectedItem, value);
            this.RaisePropertyChanged(nameof(SelectedServer));
            this.RaisePropertyChanged(nameof(SelectedAccount));
        }
    }

    public NamedItem SelectedServer => SelectedItem;
    public NamedItem SelectedAccount => SelectedItem;
    public bool IsLoading
    {
        get => _isLoading;
        set => this.RaiseAndSetIfChanged(ref _isLoading, value);
    }

    public bool HasServers => Items.Count > 0;
    /// <summary>
    /// Needs two or more items: a count of 1 gives false, a count of 2 gives true.
    /// </summary>
    public bool HasMultipleAccounts => Items.Count > 1;
    public ReactiveCommand<Unit, Unit> ReloadCommand { get; set; }

}
