/*
 * Forwards the native web view's events on this login page to the WebPageLoginViewModel taken from
 * DataContext. Each handler ignores about:blank URLs and runs its view model call through
 * ExceptionHandler. ExceptionHandler runs one call at a time under a single-slot semaphore and a
 * shared cancellation token. Detaching from the logical tree cancels that token and sets the
 * detached flag, so pending and later events are dropped. Unexpected exceptions are logged and
 * return the app to the start page.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.LogicalTree;
using IxmeRen.NativeWebView;
using IxmeRen.NativeWebView.Events;
using IxmeRen.Shared.Sentry;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels;
using IxmeRen.ViewModels.ViewModels.InitializationViewModels.Logins;

namespace IxmeRen.Views.Views;

public partial class LoginPageNative : UserControl
{
    public WebPageLoginViewModel? LoginVm => DataContext as WebPageLoginViewModel;
    private bool _isDetached = false;
    
    /// <summary>
    /// Holds one slot, so the view model's navigation, load and message calls never overlap.
    /// </summary>
    private readonly SemaphoreSlim _semaphoreSlim = new(1, 1);
    private readonly CancellationTokenSource _tokenSource = new();
    
    public LoginPageNative()
    {
        InitializeComponent();
    }

    protected override void OnDetachedFromLogicalTree(LogicalTreeAttachmentEventArgs e)
    {
        // The guard makes cancel and dispose run only once; callers still waiting on the semaphore
        // then end with OperationCanceledException.
        if (!_tokenSource.IsCancellationRequested)
        {
            _tokenSource.Cancel();
            _tokenSource.Dispose();
        }

        _isDetached = true;
        
        base.OnDetachedFromLogicalTree(e);
    }

    private async void Browser_WebViewInitialized(object? sender, InitializedEventArgs e)
    {
        await ExceptionHandler(() => LoginVm!.WebViewInitializedAsync((WebView)sender!));
    }

    private async void Browser_Navigating(object? sender, NativeWebView.NavigatingEventArgs e)
    {
        var url = e.Url.ToString();
        if (url == "about:blank")
            return;

        await ExceptionHandler(() => LoginVm!.WebNavigatingAsync((WebView)sender!, url, _tokenSource.Token));
    }

    private async void Browser_PageLoaded(object? sender, PageLoadEventArgs e)
    {
        // A failed page load is only logged and never reaches the view model.
        if (e.Exception is not null)
        {
            IxmeRenLogger.Logger.LogException(e.Exception);
            return;
        }

        var url = e.Url.ToString();
        if (url == "about:blank")
            return;
        
        await ExceptionHandler(() => LoginVm!.WebPageLoadedAsync((WebView)sender!, url, _tokenSource.Token));
    }

    private async void Browser_WebMessageReceived(object? sender, WebMessageReceivedEventArgs e)
    {
        var url = e.Url.ToString();
        if (url == "about:blank")
            return;
        
        await ExceptionHandler(() =>
        {
            return LoginVm!.WebMessageReceivedAsync((WebView)sender!, e.Url, e.JsonString, _tokenSource.Token);
        });
    }

    private async Task ExceptionHandler(Func<Task> action)
    {
        if (_isDetached)
            return;

        Task? acquireSemaphoreTask = null;
        try
        {
            acquireSemaphoreTask = _semaphoreSlim.WaitAsync(_tokenSource.Token);
            await acquireSemaphoreTask;

            // Detaching may happen after the wait succeeds, so the token is checked again before
            // running.
            if (!_tokenSource.IsCancellationRequested)
                await action();
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
            IxmeRenLogger.Logger.LogException(ex);
            GlobalContainer.NavigationContainer.MainPage.PagesNavigation.NavigateToStartPage();
        }
        finally
        {
            // Release only if the wait actually took the slot; a cancelled wait holds nothing, and
            // releasing it would push the count past its maximum of one.
            if (acquireSemaphoreTask?.Status == TaskStatus.RanToCompletion) 
                _semaphoreSlim.Release();
        }
    }
}
