using ReactiveUI;
using System.Reactive;

namespace IxmeRen.ViewModels.Templates.LoginPage;

/// <summary>
/// The Shazam sign-in form: by e-mail link or by the link of a shared library (logic: Shazam's section).
/// </summary>
public class ShazamLoginViewModel : ViewModels.ViewModelBase
{
    private bool _isEmailLoginEnabled = true;
    private bool _isLinkLoginEnabled = true;

    public ShazamLoginViewModel()
    {
        LoginByEmailCommand = ReactiveCommand.Create<string>(_ => { });
        LoginByLinkCommand = ReactiveCommand.Create<string>(_ => { });
        CancelCommand = ReactiveCommand.Create(() => IxmeRen.ViewModels.Constants.GlobalContainer.NavigationContainer?.MainPage?.NavigateBack());
    }

    public bool IsEmailLoginEnabled
    {
        get => _isEmailLoginEnabled;
        set => this.RaiseAndSetIfChanged(ref _isEmailLoginEnabled, value);
    }

    public bool IsLinkLoginEnabled
    {
        get => _isLinkLoginEnabled;
        set => this.RaiseAndSetIfChanged(ref _isLinkLoginEnabled, value);
    }

    public ReactiveCommand<string, Unit> LoginByEmailCommand { get; }

    public ReactiveCommand<string, Unit> LoginByLinkCommand { get; }

    public ReactiveCommand<Unit, Unit> CancelCommand { get; }


    /// <summary>
    /// The main view model, for the form's help link.
    /// </summary>
    public IxmeRen.ViewModels.ViewModels.PageViewModels.MainViewModel MainViewModel =>
        IxmeRen.ViewModels.Constants.GlobalContainer.MainVm;
}
