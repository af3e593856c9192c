using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Managers;

/// <summary>
/// A service signed in to with one account.
/// </summary>
public class AccountManagerViewModel : InitializationManagerViewModelBase
{
    public AccountManagerViewModel(SectionViewModelBase service) : base(service)
    {
    }
}
