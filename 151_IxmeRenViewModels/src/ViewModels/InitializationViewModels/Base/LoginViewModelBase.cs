using System;
using System.Threading.Tasks;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Models.ServicesModels;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

/// <summary>
/// The sign-in form of a service: the texts of its fields, its help, and the sign-in itself, which
/// the service's section hands in (Authorize).
/// </summary>
public abstract class LoginViewModelBase : ViewModelBase
{
    protected LoginViewModelBase(string serviceName, Func<AccountInfo, Task> authorize)
    {
        ServiceName = serviceName;
        Service = new ServiceInfo { Name = serviceName };
        Authorize = authorize;
    }

    public string ServiceName { get; }

    /// <summary>
    /// The service signed in to (its logo and name on the form).
    /// </summary>
    public ServiceInfo Service { get; }

    public string Title => ServiceName;

    /// <summary>
    /// Style class that picks the control of the form.
    /// </summary>
    public string FormClass { get; set; } = string.Empty;

    public string LoginPlaceholder { get; set; } = string.Empty;

    public string PasswordPlaceholder { get; set; } = string.Empty;

    /// <summary>
    /// The service's help page.
    /// </summary>
    public HelpViewModel ServiceHelp { get; } = new();

    protected Func<AccountInfo, Task> Authorize { get; }

    /// <summary>
    /// Signs in to the service with what the form took.
    /// </summary>
    public Task AuthorizeAsync(AccountInfo accountInfo)
    {
        return Authorize?.Invoke(accountInfo) ?? Task.CompletedTask;
    }
}
