using System;

namespace IxmeRen.NativeWebView;

/// <summary>Raised before the web view navigates to <see cref="Url"/>.</summary>
public class NavigatingEventArgs : EventArgs
{
    public NavigatingEventArgs(Uri url)
    {
        Url = url;
    }

    public Uri Url { get; }
}
