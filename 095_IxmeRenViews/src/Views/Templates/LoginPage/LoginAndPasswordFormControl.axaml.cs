/*
 * Provides a login form with login and password inputs that authorizes through the page's view
 * model. The constructor loads the markup and resolves the named controls before
 * AddEventToLoginButton runs, so the button returned by LoginControl is already set. On click,
 * both texts are checked, trimmed, saved into a new AccountInfo and passed to AuthorizeAsync.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.Services.MusicServices.Helpers;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;
using IxmeRen.Views.Views.Templates.LoginPage.Base;
using IxmeRen.Views.Views.Templates.LoginPage.Controls;
using ReactiveUI;
using System;
using IxmeRen.MessageBoxManager;

namespace IxmeRen.Views.Views.Templates.LoginPage
{
    public class LoginAndPasswordFormControl : AuthServiceFormControlBase
    {
        internal InputControl LoginTb;
        internal InputControl PasswordTb;
        internal LoginButtonControl LoginButtonControl;
        
        public LoginAndPasswordFormControl()
        {
            InitializeComponent();
            AddEventToLoginButton();
        }
        protected override LoginButtonControl LoginControl =>LoginButtonControl;
        protected override async void LoginPassPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var login = LoginTb.Text;
                var password = PasswordTb.Text;

                // These checks run on the untrimmed text, so input of only spaces passes them and
                // is then trimmed to an empty string.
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

                var newCreds = new LoginAndPasswordModel(login.Trim(), password.Trim());
                
                var accountInfo = new AccountInfo();
                accountInfo.SaveCreds(newCreds);

                await ((LoginViewModelBase)LoginVm!).AuthorizeAsync(accountInfo);
            }
            catch
            {
                // Any exception from building the credentials or from authorization is reported as
                // incorrect credentials.
                await MessageBox.ShowError(LocalizationProvider.CurrentLocalization.IncorrectCredentials);
            }
        }


        /// <summary>
        /// With loadXaml false no markup is loaded, and each field is left null when no name scope
        /// is found.
        /// </summary>
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
            {
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            }
            var temp1 = this.FindNameScope();
            LoginTb = temp1 == null ? default(global::IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl) : global::Avalonia.Controls.NameScopeExtensions.Find<global::IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl>(temp1, "LoginTb");
            var temp2 = this.FindNameScope();
            PasswordTb = temp2 == null ? default(global::IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl) : global::Avalonia.Controls.NameScopeExtensions.Find<global::IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl>(temp2, "PasswordTb");
            var temp3 = this.FindNameScope();
            LoginButtonControl = temp3 == null ? default(global::IxmeRen.Views.Views.Templates.LoginPage.Controls.LoginButtonControl) : global::Avalonia.Controls.NameScopeExtensions.Find<global::IxmeRen.Views.Views.Templates.LoginPage.Controls.LoginButtonControl>(temp3, "LoginButtonControl");
        }
    }
}
