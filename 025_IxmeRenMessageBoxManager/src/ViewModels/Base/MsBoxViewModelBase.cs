using ReactiveUI;
using IxmeRen.MessageBoxManager.Enums;

namespace IxmeRen.MessageBoxManager.ViewModels.Base;

/// <summary>
/// What every message box shows: its title and icon. Each dialog type closes its own window
/// through the static WindowCloseAction that MessageBox subscribes the window to.
/// </summary>
public abstract class MsBoxViewModelBase : ReactiveObject
{
    public string ContentTitle { get; set; } = string.Empty;

    public Icon Icon { get; set; }

    protected abstract void CloseWindow();
}
