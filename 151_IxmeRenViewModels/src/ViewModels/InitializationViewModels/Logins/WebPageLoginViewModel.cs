using System;
using System.Threading;
using System.Threading.Tasks;
using IxmeRen.NativeWebView;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Models.Auth;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Base;

namespace IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

/// <summary>
/// A sign-in on the service's own web page inside the program: the page opens at LoginUrl, and once
/// it goes to an address that starts with RedirectUrl the sign-in is done with that address (it
/// carries the service's code or token).
/// </summary>
public class WebPageLoginViewModel : LoginViewModelBase
{
    public WebPageLoginViewModel(string serviceName, string loginUrl, string redirectUrl,
        Func<AccountInfo, Task> authorize) : base(serviceName, authorize)
    {
        LoginUrl = loginUrl;
        RedirectUrl = redirectUrl;
    }

    public string LoginUrl { get; }

    public string RedirectUrl { get; }

    public const string RedirectedUrlKey = "RedirectedUrl";

    public virtual Task WebViewInitializedAsync(WebView webView)
    {
        webView.Address = LoginUrl;
        return Task.CompletedTask;
    }

    public virtual Task WebNavigatingAsync(WebView webView, string url, CancellationToken token)
    {
        return IsRedirect(url) ? CompleteAsync(url) : Task.CompletedTask;
    }

    public virtual Task WebPageLoadedAsync(WebView webView, string url, CancellationToken token)
    {
        return IsRedirect(url) ? CompleteAsync(url) : Task.CompletedTask;
    }

    /// <summary>
    /// A message that the page posts; services whose page signs in by script override it.
    /// </summary>
    public virtual Task WebMessageReceivedAsync(WebView webView, Uri url, string json, CancellationToken token)
    {
        return Task.CompletedTask;
    }

    private bool _isCompleted;

    private bool IsRedirect(string url) =>
        !string.IsNullOrEmpty(RedirectUrl) && url.StartsWith(RedirectUrl, StringComparison.OrdinalIgnoreCase);

    private async Task CompleteAsync(string url)
    {
        if (_isCompleted)
        {
            return;
        }

        _isCompleted = true;
        var accountInfo = new AccountInfo();
        accountInfo.SaveCred(RedirectedUrlKey, url);
        GlobalContainer.NavigationContainer?.MainPage?.NavigateBack();
        await AuthorizeAsync(accountInfo);
    }
}
