/*
 * Collects a two-factor code from a text box and, on button click, hands it to the bound view
 * model's authorization, showing localized error boxes for an empty code or any exception.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using IxmeRen.Abstractions.Localization;
using IxmeRen.MessageBoxManager;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

namespace IxmeRen.Views.Views;

public class SendTwoFactorAuthCodePage : UserControl
{
    internal TextBox CodeTb;
    internal Button LoginButton;

    public TwoFactorLoginViewModel LoginVm => DataContext as TwoFactorLoginViewModel;

    public SendTwoFactorAuthCodePage()
    {
        InitializeComponent();

        // Must follow InitializeComponent, which assigns LoginButton.
        LoginButton.Click += Login_Click;
    }

    private async void Login_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var code = CodeTb.Text;

            if (string.IsNullOrEmpty(code))
            {
                await MessageBox.ShowError(LocalizationProvider.CurrentLocalization.CodeEmpty);
                return;
            }

            await LoginVm.AuthorizeWithCodeAsync(code);
        }
        catch (Exception exception)
        {
            // Every exception, whatever its cause, gets this same message.
            await MessageBox.ShowError(LocalizationProvider.CurrentLocalization.IncorrectCredentials);
        }
    }
    
    /// <summary>
    /// Named controls resolve to null when absent from the name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        CodeTb = this.FindNameScope()?.Find<TextBox>("CodeTb");
        LoginButton = this.FindNameScope()?.Find<Button>("LoginButton");
    }
}
