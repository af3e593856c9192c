/*
 * Code-behind for a help page control; its constructor only loads the paired .axaml markup.
 */
using Avalonia.Controls;

namespace IxmeRen.Views.Views.Help;

public partial class GrooveHelpPage : UserControl
{
    public GrooveHelpPage()
    {
        InitializeComponent();
    }
}
