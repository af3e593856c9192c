using System;
using System.Threading.Tasks;

namespace IxmeRen.NativeWebView.Events;

/// <summary>Raised once, when the browser under the web view is ready to navigate.</summary>
public class InitializedEventArgs : EventArgs
{
}

/// <summary>Raised when a page has loaded, or failed to load (then <see cref="Exception"/> is set).</summary>
public class PageLoadEventArgs : EventArgs
{
    public PageLoadEventArgs(Uri url, Exception exception = null)
    {
        Url = url;
        Exception = exception;
    }

    public Uri Url { get; }

    public Exception Exception { get; }
}

/// <summary>A message that the page's script posted to the program, as JSON.</summary>
public class WebMessageReceivedEventArgs : EventArgs
{
    public WebMessageReceivedEventArgs(Uri url, string jsonString)
    {
        Url = url;
        JsonString = jsonString;
    }

    public Uri Url { get; }

    public string JsonString { get; }
}

/// <summary>A resource (document, script, XHR, ...) that the page requests.</summary>
public class ResourceRequestedEventArgs : EventArgs
{
    public ResourceRequestedEventArgs(Uri url)
    {
        Url = url;
    }

    public Uri Url { get; }
}

/// <summary>An event whose handlers are awaited in turn.</summary>
public delegate Task AsyncEventHandler<in TEventArgs>(object sender, TEventArgs e);
