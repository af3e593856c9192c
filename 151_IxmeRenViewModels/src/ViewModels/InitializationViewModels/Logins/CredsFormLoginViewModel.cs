using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// A sign-in with a form of credentials (login and password, server address).
/// </summary>
public class CredsFormLoginViewModel : LoginViewModelBase
{
    public CredsFormLoginViewModel(string serviceName, Func<AccountInfo, Task> authorize) : base(serviceName, authorize)
    {
    }
}
