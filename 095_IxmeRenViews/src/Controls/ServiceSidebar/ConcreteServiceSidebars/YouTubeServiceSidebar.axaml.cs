/*
 * Avalonia user control whose constructor populates it from its paired XAML file.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace IxmeRen.Views.Controls.ServiceSidebar.ConcreteServiceSidebars;

public class YouTubeServiceSidebar : UserControl
{
    public YouTubeServiceSidebar()
    {
        InitializeComponent();
    }
    

    /// <summary>
    /// Called with false, this leaves the control empty of its XAML content.
    /// </summary>
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}
