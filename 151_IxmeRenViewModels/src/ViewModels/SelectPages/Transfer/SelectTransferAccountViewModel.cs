using ReactiveUI;
using System.Collections.ObjectModel;
using System.Reactive;

namespace IxmeRen.ViewModels.ViewModels.SelectPages.Transfer;

/// <summary>
/// The page where the user picks the account a transfer writes to.
/// </summary>
public class SelectTransferAccountViewModel : SelectPageViewModelBase<IxmeRen.ViewModels.Models.Auth.IxmeRenAccountModel>
{
    public ObservableCollection<IxmeRen.ViewModels.Models.Auth.IxmeRenAccountModel> Accounts => Items;
    public IxmeRen.ViewModels.Models.Auth.IxmeRenAccountModel SelectedAccount { get => SelectedItem; set => SelectedItem = value; }
}
