using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// A sign-in in the system's browser: the page opens there, and the sign-in is given up when the
/// user leaves the waiting page (the service's section completes it when the browser comes back).
/// </summary>
public class ExternalWebPageLoginViewModel : LoginViewModelBase
{
    public ExternalWebPageLoginViewModel(string serviceName, string loginUrl, Func<AccountInfo, Task> authorize,
        Func<Task> cancel = null) : base(serviceName, authorize)
    {
        LoginUrl = loginUrl;
        Cancel = cancel;
    }

    public string LoginUrl { get; }

    private Func<Task> Cancel { get; }

    public virtual Task OnClosePageAsync() => Cancel?.Invoke() ?? Task.CompletedTask;
}
