/*
 * A user control that asks for keyboard focus each time it is attached to the visual tree.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.VisualTree;

namespace IxmeRen.Views.Controls;

public class FocusableUserControl : UserControl
{
    protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
    {
        Focus();
        
        base.OnAttachedToVisualTree(e);
    }
}
