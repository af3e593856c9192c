/*
 * Holds one side of a new automatic sync: the service rows and the name filter over them, the
 * selected service, the item picked and the selected service's accounts. The filter text or a
 * change to Services makes FilteredServices be read again. Selecting a service refills the
 * accounts. The reload command reads a row's section again and raises Reloaded so the listener can
 * list that service's items anew.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.AutoSyncModels;
using IxmeRen.ViewModels.Models.MusicItems.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;
using ReactiveUI;

namespace IxmeRen.ViewModels.AutoSync;

/// <summary>
/// One side of a new automatic sync: the service (filtered by name), its account and the item picked; its rows'
/// sign-in and reload.
/// </summary>
public class AutoSyncSideModel : AutoSyncServiceModelBase
{
    /// <summary>
    /// Both filter texts are never null, because their setters store an empty string in place of
    /// null.
    /// </summary>
    private string _servicesFilterText = string.Empty;
    private string _itemsFilterText = string.Empty;
    private AutoSyncService _selectedService;
    private IxmeRenModelBase _selectedSourceItem;
    private IxmeRenModelBase _selectedDestinationItem;
    private AutoSyncAccountModel _selectedAccount;

    public AutoSyncSideModel()
    {
        // FilteredServices is computed on each read, so adding or clearing rows must announce it,
        // or the bound list would stay stale.
        Services.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(FilteredServices));
        SelectAccountCommand = ReactiveCommand.Create<AutoSyncAccountModel>(account => SelectedAccount = account);
        LogInCommand = ReactiveCommand.CreateFromTask(async (AutoSyncService row) =>
        {
            if (row != null)
            {
                // Signing in is left to the section's own add-account command; a null row does
                // nothing.
                await row.Section.AddAccountCommand.Execute();
            }
        });
        ReloadCommand = ReactiveCommand.CreateFromTask(async (AutoSyncService row) =>
        {
            if (row != null)
            {
                await AutoSyncViewModel.RefreshAsync(row.Section);
                // The check runs after the refresh finishes. If another row was selected
                // meanwhile, or a row that isn't selected was reloaded, the shown items stay as
                // they are.
                if (row == SelectedService)
                {
                    Reloaded?.Invoke();
                }
            }
        });
        // WhenAnyValue also emits the current value at once, so the accounts are filled here too
        // (none while no service is selected).
        this.WhenAnyValue(x => x.SelectedService).Subscribe(_ => FillAccounts());
    }

    /// <summary>
    /// Raised when the selected service was read again (its items are listed anew).
    /// </summary>
    public event Action Reloaded;

    public ObservableCollection<AutoSyncService> Services { get; } = new();

    public string ServicesFilterText
    {
        get => _servicesFilterText;
        set
        {
            this.RaiseAndSetIfChanged(ref _servicesFilterText, value ?? string.Empty);
            // Raised even when the text is unchanged, since RaiseAndSetIfChanged alone would skip
            // it.
            this.RaisePropertyChanged(nameof(FilteredServices));
        }
    }

    public string ItemsFilterText
    {
        get => _itemsFilterText;
        set => this.RaiseAndSetIfChanged(ref _itemsFilterText, value ?? string.Empty);
    }

    public AutoSyncService SelectedService
    {
        get => _selectedService;
        set => this.RaiseAndSetIfChanged(ref _selectedService, value);
    }

    public IxmeRenModelBase SelectedSourceItem
    {
        get => _selectedSourceItem;
        set => this.RaiseAndSetIfChanged(ref _selectedSourceItem, value);
    }

    public IxmeRenModelBase SelectedDestinationItem
    {
        get => _selectedDestinationItem;
        set => this.RaiseAndSetIfChanged(ref _selectedDestinationItem, value);
    }

    public ObservableCollection<AutoSyncAccountModel> ServiceAccounts { get; } = new();

    public AutoSyncAccountModel SelectedAccount
    {
        get => _selectedAccount;
        set => this.RaiseAndSetIfChanged(ref _selectedAccount, value);
    }

    public ReactiveCommand<AutoSyncAccountModel, Unit> SelectAccountCommand { get; }

    /// <summary>
    /// Matching is trimmed and ignores case, and a blank filter keeps every row. For example, " de
    /// " keeps a row named "Deezer".
    /// </summary>
    public IReadOnlyList<AutoSyncService> FilteredServices => Services.Where(x => string.IsNullOrWhiteSpace(ServicesFilterText) || x.ServiceName.Contains(ServicesFilterText.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();

    /// <summary>
    /// The account the side's service is signed in to (its display name), as the sync keeps it.
    /// </summary>
    public string AccountIdentifier => SelectedAccount?.AccountInfo.DisplayName
                                       ?? SelectedService?.Section.InitializationManager.CurrentAccount?.DisplayName ?? string.Empty;

    /// <summary>
    /// The service's accounts: those to switch between, else the one signed in to.
    /// </summary>
    private void FillAccounts()
    {
        ServiceAccounts.Clear();
        var manager = SelectedService?.Section.InitializationManager;
        // A single-account manager gives a one-element array whose account may be null. With no
        // service, the manager is null as well.
        var accounts = manager is MultiAccountManagerViewModel multi
            ? multi.Accounts.Select(x => x.AccountInfo)
            : new[] { manager?.CurrentAccount };
        // Null accounts are dropped, so ServiceAccounts may end up empty.
        foreach (var account in accounts.Where(x => x != null))
        {
            ServiceAccounts.Add(new AutoSyncAccountModel(account));
        }

        // This prefers the account the manager is signed in to, else the first one. With no
        // accounts it is null, and AccountIdentifier then falls back to the current account's
        // name.
        SelectedAccount = ServiceAccounts.FirstOrDefault(x => x.AccountInfo == manager?.CurrentAccount) ?? ServiceAccounts.FirstOrDefault();
    }
}
