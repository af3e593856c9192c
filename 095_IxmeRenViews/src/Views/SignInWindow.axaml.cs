/*
 * Sign-in window that loads its layout from XAML and, when the key command runs, authenticates
 * through its view model before closing itself.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IxmeRen.ViewModels.ViewModels.WindowViewModels;

namespace IxmeRen.Views.Views;

public class SignInWindow : Window
{
    /// <summary>
    /// Yields null when DataContext is unset or of another type, so ApplyKeyCommand would then
    /// throw.
    /// </summary>
    private IxmeRen.ViewModels.ViewModels.WindowViewModels.SignInWindowViewModel SignInWindowViewModel =>
        DataContext as IxmeRen.ViewModels.ViewModels.WindowViewModels.SignInWindowViewModel;

    internal Avalonia.Controls.Window SignIn;

    public SignInWindow()
    {
        this.InitializeComponent();
        Closing += (_, _) => Hide();
    }

    public void ApplyKeyCommand()
    {
        SignInWindowViewModel.AuthVm.Authenticate();
        Close();
    }

    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
        SignIn = this.FindNameScope()?.Find<Avalonia.Controls.Window>("SignIn");
    }
}
