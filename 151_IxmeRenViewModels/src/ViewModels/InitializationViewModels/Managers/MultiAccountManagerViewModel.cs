using System.Collections.ObjectModel;
using System.Reactive;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

/// <summary>
/// A service with several accounts; the user switches between them.
/// </summary>
public class MultiAccountManagerViewModel : AccountManagerViewModel
{
    public MultiAccountManagerViewModel(SectionViewModelBase service) : base(service)
    {
        Accounts.CollectionChanged += (_, _) => this.RaisePropertyChanged(nameof(HasAccounts));
        SelectAccountCommand = ReactiveCommand.Create<IxmeRenAccountModel>(item => CurrentAccount = item?.AccountInfo);
    }

    public ObservableCollection<IxmeRenAccountModel> Accounts { get; } = new();

    public bool HasAccounts => Accounts.Count > 0;

    public ReactiveCommand<IxmeRenAccountModel, Unit> SelectAccountCommand { get; }
}
