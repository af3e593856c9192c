using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

/// <summary>
/// A service with several accounts; the user switches between them, and picks the one a transfer writes to.
/// </summary>
public class MultiAccountManagerViewModel : AccountManagerViewModel
{
    public MultiAccountManagerViewModel(SectionViewModelBase service) : base(service)
    {
        Accounts.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(HasAccounts));
        SelectAccountCommand = ReactiveCommand.Create<IxmeRenAccountModel>(item => service.SwitchAccount(item?.AccountInfo));
    }

    public ObservableCollection<IxmeRenAccountModel> Accounts { get; } = new();

    public bool HasAccounts => Accounts.Count > 0;

    public ReactiveCommand<IxmeRenAccountModel, Unit> SelectAccountCommand { get; }

    /// <summary>
    /// The page where the user picks the account a transfer writes to ("SelectTransferAccount").
    /// </summary>
    public SelectTransferAccountViewModel TransferAccounts { get; } = new();

    /// <summary>
    /// The account a transfer writes to: with several, the user picks one on the "SelectTransferAccount" page and it
    /// becomes the current one; null when the user goes back.
    /// </summary>
    public async Task<AccountInfo> ChooseTransferAccountAsync()
    {
        if (Accounts.Count < 2)
        {
            return CurrentAccount;
        }

        TransferAccounts.Items.Clear();
        foreach (var account in Accounts)
        {
            TransferAccounts.Items.Add(account);
        }

        TransferAccounts.SelectedAccount = Accounts.FirstOrDefault(x => ReferenceEquals(x.AccountInfo, CurrentAccount));
        var choice = new TaskCompletionSource<IxmeRenAccountModel>();
        TransferAccounts.Selected = item => choice.TrySetResult(item);
        using var back = TransferAccounts.NavigateBackCommand.Subscribe(_ => choice.TrySetResult(null));
        var pages = GlobalContainer.NavigationContainer?.MainPage;
        pages?.PagesNavigation.NavigateTo("SelectTransferAccount", TransferAccounts);
        var picked = await choice.Task;
        if (picked == null)
        {
            return null;
        }

        pages?.NavigateBack();
        Service.SwitchAccount(picked.AccountInfo);
        return picked.AccountInfo;
    }
}
