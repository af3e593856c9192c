/*
 * Code-behind for a user control whose constructor fills it from its XAML through
 * AvaloniaXamlLoader.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Views.Match.Controls.ManageIgnoredHeaders;

public class RemoveTabHeader : UserControl
{
    public RemoveTabHeader()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }
}
