/*
 * Hosts a native web view for a login form: on initialization it blanks the page, sets a fixed
 * user agent and gives the view model a NavigateTo delegate, while resource requests are handed to
 * the view model.
 */
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using IxmeRen.NativeWebView;
using IxmeRen.NativeWebView.Events;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

namespace IxmeRen.Views.Views.Templates.LoginPage;

public class VkFormControl : UserControl
{
    private WebView _webView;

    internal IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl LoginTextBox;
    internal IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl PasswordTextBox;

    /// <summary>
    /// Null if DataContext is another type; both handlers below would then throw.
    /// </summary>
    public VkLoginFormViewModel VkLoginVM => DataContext as VkLoginFormViewModel;

    public VkFormControl()
    {
        InitializeComponent();
    }

    private void Browser_WebViewInitialized(object sender, InitializedEventArgs e)
    {
        var navigator = (WebView)sender;
        navigator.Address = "about:blank";
        _webView = navigator;
        _webView.UserAgent =
            "VKAndroidApp/8.143-40891 (Android 14; SDK 34; x86_64; sdk_gphone64_x86_64; ru; 1440x2891)";

        // The view model can navigate only after this handler has run.
        VkLoginVM.NavigateTo = s => { _webView.Address = s; };
    }

    private Task Browser_OnResourceRequested(object sender, ResourceRequestedEventArgs e)
    {
        return VkLoginVM.OnResourceRequestedAsync(sender, e);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);

        LoginTextBox = this.FindNameScope()?.Find<IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl>("LoginTextBox");
        PasswordTextBox = this.FindNameScope()?.Find<IxmeRen.Views.Views.Templates.LoginPage.Controls.InputControl>("PasswordTextBox");
    }
}
