/*
 * Resizes the main window to the sign-in size while this control is in the visual tree, and
 * restores the default size when it leaves; both resizes are queued on the UI dispatcher.
 */
using Avalonia.Controls;
using Avalonia.Threading;
using Avalonia;

namespace IxmeRen.Views.Views;

public partial class SignInPage : UserControl
{
    public SignInPage()
    {
        InitializeComponent();
        AttachedToVisualTree += SignInPage_AttachedToVisualTree;
        DetachedFromVisualTree += SignInPage_DetachedFromVisualTree;
    }

    private void SignInPage_AttachedToVisualTree(object? sender, VisualTreeAttachmentEventArgs e)
    {
        // The returned operation is not awaited, so the handler returns without waiting for the
        // resize.
        Dispatcher.UIThread.InvokeAsync(() =>
        {
            MainWindow.GetCurrent().SetWindowSize(MainWindow.SignInSize, true);
        });
    }

    private void SignInPage_DetachedFromVisualTree(object? sender, VisualTreeAttachmentEventArgs e)
    {
        Dispatcher.UIThread.InvokeAsync(MainWindow.SetDefaultWindowSize);
    }
}
