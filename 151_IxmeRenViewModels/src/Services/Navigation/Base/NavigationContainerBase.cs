using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Threading;
using Egor92.MvvmNavigation;

namespace IxmeRen.ViewModels.Services.Navigation.Base;

/// <summary>
/// Navigates one navigation level (the main window's frame or the main view's frame) by key, and
/// keeps the pages that were shown so that NavigateBack returns to the one before. Windows are not
/// kept: closing them returns to the page under them.
/// </summary>
public abstract class NavigationContainerBase
{
    private readonly Stack<(string Key, object DataContext)> _history = new();

    protected NavigationContainerBase(NavigationManager navigationManager)
    {
        NavigationManager = navigationManager;
    }

    public NavigationManager NavigationManager { get; }

    /// <summary>
    /// The key of the page shown now; null before the first navigation.
    /// </summary>
    public string CurrentKey { get; private set; }

    /// <summary>
    /// Shows the view registered under the key; a data context given here replaces the one of the
    /// registration (the views registered without one get theirs this way).
    /// </summary>
    public object Navigate(string key, object dataContext = null)
    {
        if (!Dispatcher.UIThread.CheckAccess())
        {
            return Dispatcher.UIThread.Invoke(() => Navigate(key, dataContext));
        }

        var view = NavigationManager.Navigate(key, dataContext);
        if (view is not Window)
        {
            if (CurrentKey != null)
            {
                _history.Push((CurrentKey, CurrentDataContext));
            }

            CurrentKey = key;
            CurrentDataContext = dataContext;
        }

        return view;
    }

    private object CurrentDataContext { get; set; }

    /// <summary>
    /// Returns to the page shown before the current one; does nothing on the first page.
    /// </summary>
    public void NavigateBack()
    {
        if (!Dispatcher.UIThread.CheckAccess())
        {
            Dispatcher.UIThread.Invoke(NavigateBack);
            return;
        }

        if (_history.Count == 0)
        {
            return;
        }

        var (key, dataContext) = _history.Pop();
        NavigationManager.Navigate(key, dataContext);
        CurrentKey = key;
        CurrentDataContext = dataContext;
    }

    protected void ClearHistory() => _history.Clear();
}
