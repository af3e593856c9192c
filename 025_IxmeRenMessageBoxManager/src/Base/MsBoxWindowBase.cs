/*
 * Shows the wrapped Avalonia window as a modal dialog centred on the desktop main window, and
 * returns a task that completes with the result object's value once the window closes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using System;
using System.Threading.Tasks;

namespace IxmeRen.MessageBoxManager.Base;


internal partial class MsBoxWindowBase<U, T, R> : IMsBoxWindow<T> where U : Window where R : IResult<T>
{
    private readonly U _window;
    private readonly R _result;

    public MsBoxWindowBase(U window, R result)
    {
        _window = window;
        _result = result;
    }

    public Task<T> ShowDialogWithResult()
    {
        return ProcessWindow(() =>
        {
            var mainWindow = (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)!;

            _window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            _window.ShowDialog(mainWindow.MainWindow!);
        });
    }

    private Task<T> ProcessWindow(Action showCallback)
    {
        var tcs = new TaskCompletionSource<T>();
        // The handler is attached before the show callback runs so the close is observed, and
        // TrySetResult ignores any later Closed event.
        _window.Closed += (_, _) => tcs.TrySetResult(_result.GetResult());

        showCallback.Invoke();
        return Dispatcher.UIThread.InvokeAsync(() => tcs.Task);
    }
}
