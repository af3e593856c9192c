using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;

namespace IxmeRen.Abstractions.Providers;

/// <summary>
/// Gives the program's main window to code that holds no reference to it.
/// </summary>
public static class MainWindowProvider
{
    /// <summary>
    /// The main window of the running desktop application, or null outside one.
    /// </summary>
    public static Window MainWindow
        => (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;
}
