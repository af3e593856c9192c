/*
 * Code-behind for an Avalonia user control whose constructor loads its markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.AutosyncControls.MySyncs;

public partial class NoSyncsControl : UserControl
{
    public NoSyncsControl()
    {
        InitializeComponent();
    }
}
