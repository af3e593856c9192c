/*
 * Avalonia user control whose constructor only loads its markup-defined content.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Controls.AutosyncControls;

public partial class AutoSyncModelStatusControl : UserControl
{
    public AutoSyncModelStatusControl()
    {
        InitializeComponent();
    }
}
