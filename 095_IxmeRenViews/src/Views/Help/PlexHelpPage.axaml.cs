/*
 * Avalonia user control with no logic of its own; its constructor loads the paired markup layout.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Help;

public partial class PlexHelpPage : UserControl
{
    public PlexHelpPage()
    {
        InitializeComponent();
    }
}
