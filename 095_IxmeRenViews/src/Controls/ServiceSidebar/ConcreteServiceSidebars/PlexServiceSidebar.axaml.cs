/*
 * Avalonia user control that builds its visual content from paired XAML when constructed.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ServiceSidebar.ConcreteServiceSidebars;

public class PlexServiceSidebar : UserControl
{
    public PlexServiceSidebar()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// With loadXaml false nothing is loaded, so no markup content appears.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
