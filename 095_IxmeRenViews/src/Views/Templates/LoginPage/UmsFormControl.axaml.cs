/*
 * Login form that reads an IP from its input box when the login button is clicked, stores it in a
 * new AccountInfo under AuthKeys.Ip, and passes that to the view model's AuthorizeAsync.
 */
using Avalonia.Interactivity;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.Views.Views.Templates.LoginPage.Base;
using IxmeRen.Views.Views.Templates.LoginPage.Controls;

namespace IxmeRen.Views.Views.Templates.LoginPage;

public partial class UmsFormControl : AuthServiceFormControlBase
{
    /// <inheritdoc />
    public UmsFormControl()
    {
        InitializeComponent();

        // Called after InitializeComponent so that the controls named in the markup, including the
        // LoginButtonControl that LoginControl returns, already exist.
        AddEventToLoginButton();
    }

    /// <inheritdoc />
    protected override LoginButtonControl LoginControl => LoginButtonControl;

    /// <inheritdoc />
    protected override async void LoginPassPage_Click(object? sender, RoutedEventArgs e)
    {
        var ip = IpInputControl.IpTb.Text;

        // save the cred in memory
        var accountInfo = new AccountInfo();
        accountInfo.SaveCred(AuthKeys.Ip, ip);

        await LoginVm.AuthorizeAsync(accountInfo);
    }
}
