/*
 * Abstract user control whose constructor calls the subclass's InitializeComponent, so that
 * override runs before the subclass constructor body.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.AutosyncControls.Base;

public abstract class AutoSyncItemsControlBase : UserControl
{
    public AutoSyncItemsControlBase()
    {
        InitializeComponent();
    }

    protected abstract void InitializeComponent();
}
