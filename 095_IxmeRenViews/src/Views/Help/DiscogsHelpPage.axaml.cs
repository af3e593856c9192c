/*
 * Avalonia user control whose constructor builds its content from the paired markup through
 * InitializeComponent.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Help;

public partial class DiscogsHelpPage : UserControl
{
    public DiscogsHelpPage()
    {
        InitializeComponent();
    }
}
