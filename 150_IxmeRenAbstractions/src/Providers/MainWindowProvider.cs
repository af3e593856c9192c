using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;

namespace IxmeRen.Abstractions.Providers;

/// <summary>
/// Gives the program's main window to code that holds no reference to it.
/// </summary>
public static class MainWindowProvider
{
    private static Window _mainWindow;

    /// <summary>
    /// The window set here, else the main window of the running desktop application.
    /// </summary>
    public static Window MainWindow
    {
        get => _mainWindow ??
               (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;
        set => _mainWindow = value;
    }
}
