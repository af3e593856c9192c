using System.Reactive;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels;

/// <summary>
/// The page that shows a service's sign-in form: which form (FormClass picks its control) and the
/// way back.
/// </summary>
public class LoginFormViewModel : ViewModelBase
{
    public LoginFormViewModel(LoginViewModelBase currentLoginForm)
    {
        CurrentLoginForm = currentLoginForm;
        BackCommand = ReactiveCommand.Create(() => GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public LoginViewModelBase CurrentLoginForm { get; }

    /// <summary>
    /// The service signed in to (the form's logo).
    /// </summary>
    public Models.ServicesModels.ServiceInfo Service => CurrentLoginForm.Service;

    public ReactiveCommand<Unit, Unit> BackCommand { get; }
}
