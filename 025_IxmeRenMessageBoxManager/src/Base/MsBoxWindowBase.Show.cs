namespace IxmeRen.MessageBoxManager.Base;

internal partial class MsBoxWindowBase<U, T, R>
{
    /// <summary>
    /// Shows the window on its own (not as a dialog of the main window); the task completes with
    /// the result when it closes.
    /// </summary>
    public System.Threading.Tasks.Task<T> ShowWithResult()
    {
        return ProcessWindow(() =>
        {
            _window.WindowStartupLocation = Avalonia.Controls.WindowStartupLocation.CenterScreen;
            _window.Show();
        });
    }
}
