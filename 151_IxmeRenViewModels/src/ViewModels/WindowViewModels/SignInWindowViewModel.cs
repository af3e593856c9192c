using System.Reactive;
using IxmeRen.ViewModels.Constants;
using ReactiveUI;

namespace IxmeRen.ViewModels.ViewModels.WindowViewModels;

/// <summary>
/// The sign-in window that asks for a licence key over the main page (for example when a job needs
/// a licence); the key is checked by the authentication view model.
/// </summary>
public class SignInWindowViewModel : ViewModelBase
{
    private SignInPageViewModel _authVm;
    private bool _isOpened;

    public SignInWindowViewModel()
    {
        WindowOpenedCommand = ReactiveCommand.Create(() => { IsOpened = true; });
        WindowClosingCommand = ReactiveCommand.Create(() => { IsOpened = false; });
    }

    public SignInPageViewModel AuthVm
    {
        get => _authVm;
        private set => SetProperty(ref _authVm, value);
    }

    public bool IsOpened
    {
        get => _isOpened;
        private set => SetProperty(ref _isOpened, value);
    }

    public ReactiveCommand<Unit, Unit> WindowOpenedCommand { get; }

    public ReactiveCommand<Unit, Unit> WindowClosingCommand { get; }

    /// <summary>
    /// Joins the window to the program's authentication view model (GlobalContainer.Initialize
    /// makes it before the main view model is built).
    /// </summary>
    public void InitializeSignInDialog()
    {
        AuthVm = GlobalContainer.AuthenticationVm;
    }

    public void Open()
    {
        GlobalContainer.NavigationContainer?.OpenSignInWindow();
    }
}
