/*
 * Code-behind for a user control whose only work is loading its XAML markup when constructed.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Styling;

namespace IxmeRen.Views.Views.Match.Controls.ManageIgnoredHeaders;

public class AddTabHeader : UserControl
{
    public AddTabHeader()
    {
        // Binds to the parameterless overload, not the optional-argument one.
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        AvaloniaXamlLoader.Load(this);
    }

    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
    }
}
