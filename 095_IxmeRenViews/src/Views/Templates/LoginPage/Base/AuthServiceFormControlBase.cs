/*
 * Base for login form controls: a subclass supplies its LoginButtonControl, and both a
 * login-button click and an Enter key press run the same abstract login handler.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;
using IxmeRen.Views.Views.Templates.LoginPage.Controls;

namespace IxmeRen.Views.Views.Templates.LoginPage.Base;

public abstract class AuthServiceFormControlBase : UserControl
{
    /// <summary>
    /// Null when DataContext is missing or is not a CredsFormLoginViewModel.
    /// </summary>
    public CredsFormLoginViewModel LoginVm
        => DataContext as CredsFormLoginViewModel;

    protected abstract LoginButtonControl LoginControl { get; }

    /// <summary>
    /// Needs LoginButton to be found first, or it throws; each call adds one more subscription.
    /// </summary>
    protected virtual void AddEventToLoginButton()
        => LoginControl.LoginButton!.Click += LoginPassPage_Click;

    /// <summary>
    /// KeyEventArgs is itself RoutedEventArgs, so it passes straight through to the click handler.
    /// </summary>
    protected void EnterKeyDownHandler(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
            LoginPassPage_Click(sender, e);
    }
    
    protected abstract void LoginPassPage_Click(object sender, RoutedEventArgs e);
}
