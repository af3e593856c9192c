// Stand-in for the native browser engine under IxmeRen.NativeWebView (a renderer, which is not rebuilt here). It
// shows the address it is sent to instead of the page, reports the navigation and then the page as not loaded, since
// no engine renders it; it posts no messages and requests no resources.
#pragma warning disable CS0067 // the stand-in raises no messages and requests no resources
using System;
using System.Threading.Tasks;
using Avalonia.Controls;

namespace IxmeRen.NativeWebView.Engine;

public interface IBrowserEngine
{
    Control View { get; }
    event Action<Uri> Navigating;
    event Action<Uri, Exception> PageLoaded;
    event Action<Uri, string> MessageReceived;
    event Func<Uri, Task> ResourceRequested;
    void Navigate(Uri url, string userAgent);
}

public static class BrowserEngineFactory
{
    public static IBrowserEngine Create() => new StandInBrowserEngine();
}

internal class StandInBrowserEngine : IBrowserEngine
{
    private readonly TextBlock _view = new() { TextWrapping = Avalonia.Media.TextWrapping.Wrap };

    public Control View => _view;
    public event Action<Uri> Navigating;
    public event Action<Uri, Exception> PageLoaded;
    public event Action<Uri, string> MessageReceived;
    public event Func<Uri, Task> ResourceRequested;

    public void Navigate(Uri url, string userAgent)
    {
        Navigating?.Invoke(url);
        _view.Text = url.ToString();
        if (url.ToString() != "about:blank")
            PageLoaded?.Invoke(url, new NotSupportedException("No browser engine is available to show " + url));
    }
}
