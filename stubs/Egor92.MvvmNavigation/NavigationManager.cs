// Stand-in for the Egor92.MvvmNavigation package, which no registry here serves: views are registered under a key
// with the data context they get; navigating to a key creates the view and puts it into the frame control, or opens it
// as a window (owned by the dialog owner) when it is one. Only the members that the program calls are here.
using System;
using System.Collections.Generic;
using Avalonia.Controls;

namespace Egor92.MvvmNavigation;

public class NavigatedEventArgs : EventArgs
{
    public NavigatedEventArgs(object view)
    {
        View = view;
    }

    public object View { get; }
}

public class NavigationManager
{
    private readonly ContentControl _frameControl;
    private readonly Window _dialogOwner;
    private readonly Dictionary<string, (Func<Control> CreateView, object DataContext)> _registrations = new();

    public NavigationManager(ContentControl frameControl, Window dialogOwner)
    {
        _frameControl = frameControl ?? throw new ArgumentNullException(nameof(frameControl));
        _dialogOwner = dialogOwner;
    }

    public event EventHandler<NavigatedEventArgs> Navigated;

    public void Register<TView>(string navigationKey, object dataContext = null) where TView : Control, new()
    {
        _registrations[navigationKey] = (() => new TView(), dataContext);
    }

    /// <summary>
    /// A data context given here is the view's instead of the registration's (the view never binds the other).
    /// </summary>
    public object Navigate(string navigationKey, object dataContext = null)
    {
        if (!_registrations.TryGetValue(navigationKey, out var registration))
            throw new InvalidOperationException($"No view is registered under the key \"{navigationKey}\".");
        var view = registration.CreateView();
        view.DataContext = dataContext ?? registration.DataContext;
        if (view is Window window)
        {
            if (_dialogOwner is { IsVisible: true })
                window.ShowDialog(_dialogOwner);
            else
                window.Show();
        }
        else
        {
            _frameControl.Content = view;
        }
        Navigated?.Invoke(this, new NavigatedEventArgs(view));
        return view;
    }
}
