/*
 * The main desktop window remembers its geometry between runs and handles global keys. The
 * constructor loads the saved size, position and maximized flag. Opened applies them, or takes the
 * current geometry as a baseline if nothing was loaded, and Closing writes them back. Closed saves
 * the image cache entries that are still alive and deletes cached image files that none of them
 * name. Escape or Back navigates back, and Shift is mirrored into the view model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using Avalonia.VisualTree;
using IxmeRen.Abstractions;
using IxmeRen.ViewModels.Constants;
using IxmeRen.ViewModels.Services.Navigation.Base;
using IxmeRen.ViewModels.ViewModels.Base;
using IxmeRen.ViewModels.ViewModels.PageViewModels;
using IxmeRen.Views.Controls;
using IxmeRen.Views.Helpers;
using IxmeRen.Shared.Sentry;
using IxmeRen.Shared.SharedAbstractions.Exceptions;

namespace IxmeRen.Views.Views;

public class MainWindow : Window
{
    public static readonly Size DefaultSize = new(1180, 700);
    public static readonly Size SignInSize = new(900, 620);
    
    /// <summary>
    /// Saved geometry; it stays null until a load succeeds or MainWindow_Opened fills it, and
    /// SaveCurrentWindowParameters copies it for non-normal states.
    /// </summary>
    private WindowInfo _loadedWindowInformation;

    internal Window mw;
    internal ContentControl RootFrame;
    
    public MainWindow()
    {
        InitializeComponent();
        Opened += MainWindow_Opened;
        
        Closing += MainWindow_Closing;
        Closed += MainWindow_Closed;
        
        LoadPreviousWindowParameters();

        // Only the constructing thread gets the en-US culture; other threads keep their own.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
    }

    private void MainWindow_Opened(object sender, EventArgs e)
    {
        // If no saved geometry was loaded, the current client size and position become the
        // baseline.
        _loadedWindowInformation ??= new WindowInfo(ClientSize.Width, ClientSize.Height, Position.X, Position.Y);

        // A maximized window was already set up by LoadPreviousWindowParameters, so its restore
        // size and position are left alone here.
        if (_loadedWindowInformation.IsMaximized) return;
        
        // Forcing the resize lets a saved size smaller than the current one still apply; it also
        // becomes the minimum size.
        SetWindowSize(new Size(_loadedWindowInformation.Width, _loadedWindowInformation.Height), allowLessThanCurrentSize: true);
        Position = new PixelPoint(_loadedWindowInformation.X, _loadedWindowInformation.Y);
    }

    private void MainWindow_Closing(object sender, CancelEventArgs e)
    {
        // Non-normal states copy _loadedWindowInformation, so saving is skipped while that is
        // still null.
        if (_loadedWindowInformation == null && WindowState != WindowState.Normal) return;
        
        SaveCurrentWindowParameters();
    }

    private void MainWindow_Closed(object sender, EventArgs e)
    {
        SaveImageCache();
    }

    public MainViewModel MainViewModel => (MainViewModel)DataContext;
    
    private void TitleBar_DoubleTapped(object sender, RoutedEventArgs e)
    {
        WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
    }
    
    private void TitleBar_PointerPressed(object sender, PointerPressedEventArgs e)
    {
        BeginMoveDrag(e);
    }
    
    private void KeyDownHandler(object sender, KeyEventArgs e)
    {
        if (MainViewModel == null) return;

        switch (e.Key)
        {
            case Key.Escape:
            case Key.Back:
                GlobalContainer.NavigationContainer.MainPage.NavigateBack();
                break;
            case Key.LeftShift:
            case Key.RightShift:
                // Stays true until KeyUpHandler sees a Shift key released.
                MainViewModel!.IsShiftKeyPressed = true;
                break;
        }
    }

    private void KeyUpHandler(object sender, KeyEventArgs e)
    {
        if (MainViewModel == null) return;

        switch (e.Key)
        {
            case Key.LeftShift:
            case Key.RightShift:
                MainViewModel!.IsShiftKeyPressed = false;
                break;
        }
    }

    /// <summary>
    /// Returns null when the lifetime is not a classic desktop one or the main window is not a
    /// MainWindow.
    /// </summary>
    public static MainWindow GetCurrent()
    {
        var window = (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;

        return window as MainWindow;
    }

    public static void SetDefaultWindowSize()
    {
        var window = GetCurrent();
        window.SetWindowSize(DefaultSize);
    }

    /// <summary>
    /// Walks the tree lazily, depth first, and yields a match before its descendants. It also
    /// recurses into matched children, and a null root yields nothing.
    /// </summary>
    public static IEnumerable<T> FindVisualChildren<T>(Visual depObj) where T : Control
    {
        if (depObj != null)
        {
            foreach (Visual child in depObj.GetVisualChildren())
            {
                if (child != null && child is T)
                {
                    yield return (T)child;
                }
                
                foreach (T childOfChild in FindVisualChildren<T>(child))
                {
                    yield return childOfChild;
                }
            }
        }
    }
    
    public void SetWindowSize(Size newSize, bool allowLessThanCurrentSize = false)
    {
        var oldSize = ClientSize;
        
        // The requested size always becomes the minimum, even when the window is not resized.
        MinWidth = newSize.Width;
        MinHeight = newSize.Height;

        // && binds tighter than ||, so the resize happens only when both dimensions grow or when
        // it is forced.
        if (newSize.Width > Width && newSize.Height > Height || allowLessThanCurrentSize)
        {
            // SizeChanged is raised with the old Width/Height before the new values are assigned.
            OnSizeChanged(new SizeChangedEventArgs(SizeChangedEvent, this, new Size(Width, Height), newSize));
            Width = newSize.Width;
            Height = newSize.Height;
        }

        if (WindowState != WindowState.Maximized)
        {
            if (!ClientSize.NearlyEquals(oldSize))
            {
                // Moves X by half the width change to keep the horizontal centre. For example,
                // going from 1000 to 1180 gives an offset of -90, so the window shifts 90 pixels
                // left.
                var offSet = (oldSize.Width - ClientSize.Width) / 2;
                var currentPositionX = Position.X + offSet;
                Position = Position.WithX((int)currentPositionX);
            }
        }
    }
    
    private void LoadPreviousWindowParameters()
    {
        try
        {
            _loadedWindowInformation = WindowInfoManager.LoadWindowInformation();
        }
        catch (Exception ex)
        {
            // A missing file or unreadable JSON is expected on a first run, so only other errors
            // are logged. In every failure case the field stays null.
            if (ex is not (FileNotFoundException or JsonDeserializationException))
                IxmeRenLogger.Logger.LogException(ex);
            
            return;
        }

        if (_loadedWindowInformation.IsMaximized)
            WindowState = WindowState.Maximized;
    }

    private void SaveCurrentWindowParameters()
    {
        WindowInfo info;
        // Normal records live geometry. Maximized keeps the last known restore geometry with the
        // flag set, and any other state stores that geometry unchanged.
        switch (WindowState)
        {
            case WindowState.Normal:
                info = new WindowInfo(ClientSize.Width, ClientSize.Height, Position.X, Position.Y);
                break;
            case WindowState.Maximized:
                info = new WindowInfo(_loadedWindowInformation)
                {
                    IsMaximized = true
                };
                break;
            default:
                info = new WindowInfo(_loadedWindowInformation);
                break;
        }
        
        WindowInfoManager.SaveWindowInformation(info);
    }

    private void SaveImageCache()
    {
        // Keeps only entries whose weak reference still has a target, mapping each key to that
        // target.
        var actualCache = AsyncImage.ImageCache
            .Where(x => x.Value.TryGetTarget(out _))
            .ToDictionary(x => x.Key, x =>
            {
                x.Value.TryGetTarget(out var value);
                
                return value;
            });

        // The cache is written before cleanup, so deleting files cannot affect what gets saved.
        DataReadWriter.Save(Paths.ImageCache, actualCache, true);
        
        HandleFileAction(() =>
        {
            DeleteOutdatedImages(actualCache);
        });
    }

    private void DeleteOutdatedImages(Dictionary<string, string> actualCache)
    {
        var imageDirectory = new DirectoryInfo(Paths.ImageCacheDirectory);
        // A file survives only if its Name exactly equals some cached value.
        var olderFiles = imageDirectory.GetFiles().Where(file => actualCache.Values.All(cache => file.Name != cache));

        foreach (var file in olderFiles)
        {
            // Each delete is wrapped separately, so one failure does not stop the rest. The outer
            // wrapper in SaveImageCache covers errors from GetFiles itself.
            HandleFileAction(() => file.Delete());
        }
    }

    /// <summary>
    /// A SecurityException is swallowed silently, other exceptions are logged, and nothing is
    /// rethrown.
    /// </summary>
    private void HandleFileAction(Action action)
    {
        try
        {
            action();
        }
        catch (SecurityException)
        {
            //ignore
        }
        catch (Exception ex)
        {
            IxmeRenLogger.Logger.LogException(ex);
        }
    }

    /// <summary>
    /// Must run before mw or RootFrame are used; each stays null if its name is not found in the
    /// name scope.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true, bool attachDevTools = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }

        mw = this.FindNameScope()?.Find<Window>("mw");
        RootFrame = this.FindNameScope()?.Find<ContentControl>("RootFrame");
    }
}
