/*
 * Login form for an Emby server that reads the login, password and server address, rejects an
 * empty login or password with an error box, and passes the trimmed values to the login view model
 * for authorization, reporting any failure as incorrect credentials.
 */
using Avalonia.Interactivity;
using IxmeRen.Abstractions.Localization;
using IxmeRen.Lib.Emby.Core.Models;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Services.MusicServices.Helpers;
using IxmeRen.Views.Views.Templates.LoginPage.Base;
using IxmeRen.Views.Views.Templates.LoginPage.Controls;

namespace IxmeRen.Views.Views.Templates.LoginPage;

public partial class EmbyFormControl : AuthServiceFormControlBase
{
    public EmbyFormControl()
    {
        InitializeComponent();
        AddEventToLoginButton();
    }

    /// <summary>
    /// Gives the base class this form's own login button.
    /// </summary>
    protected override LoginButtonControl LoginControl => LoginButtonControl;

    // ReSharper disable once AsyncVoidMethod
    protected override async void LoginPassPage_Click(object? sender, RoutedEventArgs e)
    {
        try
        {
            var login = LoginTb.Text;
            var password = PasswordTb.Text;
            var ipAdress = IpInputControl.IpTb.Text;

            if (string.IsNullOrEmpty(login))
            {
                await MessageBox.ShowError(LocalizationProvider.CurrentLocalization.EmailEmpty);
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                await MessageBox.ShowError(LocalizationProvider.CurrentLocalization.PasswordBlank);
                return;
            }

            // The address is optional: a null or empty value becomes an empty string so the Trim
            // below cannot hit null.
            if (string.IsNullOrEmpty(ipAdress)) ipAdress = string.Empty;

            AuthorizationData authorizationData = new(login.Trim(), password.Trim(), ipAdress.Trim());

            AccountInfo accountInfo = new();

            accountInfo.SaveCreds(authorizationData);

            await LoginVm.AuthorizeAsync(accountInfo);
        }
        catch
        {
            // Every exception, including one from AuthorizeAsync, lands here as an
            // incorrect-credentials message instead of escaping the async void handler.
            await MessageBox.ShowError(LocalizationProvider.CurrentLocalization.IncorrectCredentials);
        }
    }
}
