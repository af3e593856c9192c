/*
 * Avalonia user control; construction loads the matching XAML through AvaloniaXamlLoader.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ServiceSidebar.ConcreteServiceSidebars;

public class SonosServiceSidebar : UserControl
{
    public SonosServiceSidebar()
    {
        InitializeComponent();
    }
    

    /// <summary>
    /// A false argument bypasses AvaloniaXamlLoader, so the markup-defined children are never
    /// created.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
